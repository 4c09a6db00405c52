/*
 * Holds one sheet of SpecialOffersBalancingData rows as a Unity asset, along with its sheet and
 * worksheet names. Each row pairs its own id with an iapid, an integer time, and two prefab name
 * strings. OnEnable ensures a null row array becomes empty when the asset loads.
 */
using System;
using UnityEngine;

[Serializable]
public class SpecialOffersBalancing : ScriptableObject, IBalancingSheet<SpecialOffersBalancingData>
{
    /// <summary>
    /// The same array is returned by DataArray.
    /// </summary>
    public SpecialOffersBalancingData[] dataArray;

    /// <summary>
    /// Serialized but hidden in the inspector.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public SpecialOffersBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Prevents a null array on a new asset; it does not refill an array that was assigned null
        // afterwards.
        if(dataArray == null)
        {
            dataArray = new SpecialOffersBalancingData[0];
        }
    }
}

[Serializable]
public class SpecialOffersBalancingData
{
    [SerializeField]
	private int id;

    /// <summary>
    /// Stored as a plain int; this class does not check it against any IAP row id.
    /// </summary>
    [SerializeField]
	private int iapid;

    /// <summary>
    /// An integer with no unit enforced here.
    /// </summary>
    [SerializeField]
	private int time;

    /// <summary>
    /// Both prefab fields are plain strings with no lookup or existence check in this class.
    /// </summary>
    [SerializeField]
	private string buttonprefabname;

    [SerializeField]
	private string shopprefabname;

    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int Iapid
    {
        get
        {
            return iapid;
        }

        set
        {
            iapid = value;
        }
    }

    public int Time
    {
        get
        {
            return time;
        }

        set
        {
            time = value;
        }
    }

    public string Buttonprefabname
    {
        get
        {
            return buttonprefabname;
        }

        set
        {
            buttonprefabname = value;
        }
    }

    public string Shopprefabname
    {
        get
        {
            return shopprefabname;
        }

        set
        {
            shopprefabname = value;
        }
    }
}
