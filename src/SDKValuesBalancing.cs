/*
 * Holds one sheet of SDKValuesBalancingData rows as a Unity asset, along with the sheet and
 * worksheet names it is bound to. OnEnable ensures the row array is empty rather than null once
 * the asset loads.
 */
using System;
using UnityEngine;

[Serializable]
public class SDKValuesBalancing : ScriptableObject, IBalancingSheet<SDKValuesBalancingData>
{
    /// <summary>
    /// The public field and the DataArray property both expose the same array.
    /// </summary>
    public SDKValuesBalancingData[] dataArray;

    /// <summary>
    /// Stays serialized with the asset but is hidden from the inspector.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public SDKValuesBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // A newly created or freshly deserialized asset can have no array; setting DataArray to
        // null later is not guarded.
        if(dataArray == null)
        {
            dataArray = new SDKValuesBalancingData[0];
        }
    }
}

[Serializable]
public class SDKValuesBalancingData
{
    /// <summary>
    /// Private but serialized, so Unity stores the value while code goes through
    /// Ratemeshowfrequency.
    /// </summary>
    [SerializeField]
	private int ratemeshowfrequency;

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
}
