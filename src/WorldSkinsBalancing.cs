/*
 * Holds one sheet of WorldSkinsBalancingData rows as a Unity asset, along with its sheet and
 * worksheet names. Each row carries two strings, backgrounds and skins. OnEnable guarantees the
 * row array is non-null after the asset loads.
 */
using System;
using UnityEngine;

[Serializable]
public class WorldSkinsBalancing : ScriptableObject, IBalancingSheet<WorldSkinsBalancingData>
{
    /// <summary>
    /// The same array is returned and replaced through DataArray.
    /// </summary>
    public WorldSkinsBalancingData[] dataArray;

    /// <summary>
    /// Serialized but hidden in the inspector; starts empty.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public WorldSkinsBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Handles only a null array at enable time; a later null assignment is not replaced.
        if(dataArray == null)
        {
            dataArray = new WorldSkinsBalancingData[0];
        }
    }
}

[Serializable]
public class WorldSkinsBalancingData
{
    /// <summary>
    /// Stored as a single string; this class does not split or parse it.
    /// </summary>
    [SerializeField]
	private string backgrounds;

    /// <summary>
    /// Also a single unparsed string, set and read as is.
    /// </summary>
    [SerializeField]
	private string skins;

    public string Backgrounds
    {
        get
        {
            return backgrounds;
        }

        set
        {
            backgrounds = value;
        }
    }

    public string Skins
    {
        get
        {
            return skins;
        }

        set
        {
            skins = value;
        }
    }
}
