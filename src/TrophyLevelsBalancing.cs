/*
 * Holds one sheet of TrophyLevelsBalancingData rows as a Unity asset, along with its sheet and
 * worksheet names. Each row holds a level number, a required score, and a Land value. OnEnable
 * ensures the row array is empty instead of null once the asset loads.
 */
using System;
using UnityEngine;

[Serializable]
public class TrophyLevelsBalancing : ScriptableObject, IBalancingSheet<TrophyLevelsBalancingData>
{
    /// <summary>
    /// Also exposed through DataArray; both reach the same array.
    /// </summary>
    public TrophyLevelsBalancingData[] dataArray;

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

    public TrophyLevelsBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Runs when the asset is enabled; arrays loaded with rows are left as they are.
        if(dataArray == null)
        {
            dataArray = new TrophyLevelsBalancingData[0];
        }
    }
}

[Serializable]
public class TrophyLevelsBalancingData
{
    /// <summary>
    /// Nothing here checks that level values are unique or ordered.
    /// </summary>
    [SerializeField]
	private int level;

    /// <summary>
    /// An int with no link to level enforced by this class.
    /// </summary>
    [SerializeField]
	private int requiredscore;

    [SerializeField]
	private Land land;

    public int Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
        }
    }

    public int Requiredscore
    {
        get
        {
            return requiredscore;
        }

        set
        {
            requiredscore = value;
        }
    }

    public Land LAND
    {
        get
        {
            return land;
        }

        set
        {
            land = value;
        }
    }
}
