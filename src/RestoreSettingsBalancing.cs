using System;
using UnityEngine;

/// <summary>
/// Balancing sheet asset holding the restore and relay tuning values.
/// </summary>
[Serializable]
public class RestoreSettingsBalancing : ScriptableObject, IBalancingSheet<RestoreSettingsBalancingData>
{
    public RestoreSettingsBalancingData[] dataArray;

    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public RestoreSettingsBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        if(dataArray == null)
        {
            dataArray = new RestoreSettingsBalancingData[0];
        }
    }
}

/// <summary>
/// One restore row: RESTORESETTINGS picks the setting and Amount holds its values; most readers
/// take only the first value.
/// </summary>
[Serializable]
public class RestoreSettingsBalancingData
{
    [SerializeField]
	private RestoreSettings restoresettings;

    [SerializeField]
	private int[] amount;

    public RestoreSettings RESTORESETTINGS
    {
        get
        {
            return restoresettings;
        }

        set
        {
            restoresettings = value;
        }
    }

    public int[] Amount
    {
        get
        {
            return amount;
        }

        set
        {
            amount = value;
        }
    }
}
