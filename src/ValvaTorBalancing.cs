/*
 * A ScriptableObject asset with an array of rows of three integer values, plus sheet and worksheet
 * name strings, exposed through the IBalancingSheet interface.
 */
using System;
using UnityEngine;

/// <summary>
/// Balancing sheet asset holding the rate-me prompt values for the services SDK.
/// </summary>
[Serializable]
public class ValvaTorBalancing : ScriptableObject, IBalancingSheet<ValvaTorBalancingData>
{
    public ValvaTorBalancingData[] dataArray;

    /// <summary>
    /// Serialized but hidden from the Inspector, so it is saved with the asset but set from code
    /// through SheetName rather than edited by hand.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public ValvaTorBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    /// <summary>
    /// Unity calls OnEnable when the asset loads. A null array becomes an empty one here, so
    /// readers of DataArray can loop without a null check, unless the setter later assigns null.
    /// </summary>
    private void OnEnable()
    {
        if(dataArray == null)
        {
            dataArray = new ValvaTorBalancingData[0];
        }
    }
}

[Serializable]
public class ValvaTorBalancingData
{
    /// <summary>
    /// Private and serialized, so Unity saves the value. Code reads and writes it through
    /// Ratemeshowfrequency, which does no range check; the same holds for the two fields below.
    /// </summary>
    [SerializeField]
	private int ratemeshowfrequency;

    [SerializeField]
	private int ratemefirsttime;

    [SerializeField]
	private int ratemesecondtime;

    public int Ratemeshowfrequency
    {
        get
        {
            return ratemeshowfrequency;
        }

        set
        {
            ratemeshowfrequency = value;
        }
    }

    public int Ratemefirsttime
    {
        get
        {
            return ratemefirsttime;
        }

        set
        {
            ratemefirsttime = value;
        }
    }

    public int Ratemesecondtime
    {
        get
        {
            return ratemesecondtime;
        }

        set
        {
            ratemesecondtime = value;
        }
    }
}
