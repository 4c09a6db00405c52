/*
 * Holds one sheet of StaminaSettingsBalancingData rows as a Unity asset, along with its sheet and
 * worksheet names. Each row pairs a StaminaSettings value with a float amount. OnEnable leaves the
 * asset with an empty row array rather than null.
 */
using System;
using UnityEngine;

[Serializable]
public class StaminaSettingsBalancing : ScriptableObject, IBalancingSheet<StaminaSettingsBalancingData>
{
    /// <summary>
    /// Shared with the DataArray property.
    /// </summary>
    public StaminaSettingsBalancingData[] dataArray;

    /// <summary>
    /// Serialized and hidden in the inspector; starts empty.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public StaminaSettingsBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Applies only when the asset is enabled, so it runs before any code reads rows in a
        // normal load.
        if(dataArray == null)
        {
            dataArray = new StaminaSettingsBalancingData[0];
        }
    }
}

[Serializable]
public class StaminaSettingsBalancingData
{
    /// <summary>
    /// Serialized as a StaminaSettings value; nothing here enforces that each setting appears in
    /// only one row.
    /// </summary>
    [SerializeField]
	private StaminaSettings staminasettings;

    /// <summary>
    /// A float, so fractional amounts are kept.
    /// </summary>
    [SerializeField]
	private float amount;

    public StaminaSettings STAMINASETTINGS
    {
        get
        {
            return staminasettings;
        }

        set
        {
            staminasettings = value;
        }
    }

    public float Amount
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
