/*
 * Holds one sheet of TutorialOutgameUnlockLevelsBalancingData rows as a Unity asset, along with
 * its sheet and worksheet names. Each row pairs a TutorialOutgameLevel with an integer
 * endlessdone. OnEnable replaces a missing row array with an empty one.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialOutgameUnlockLevelsBalancing : ScriptableObject, IBalancingSheet<TutorialOutgameUnlockLevelsBalancingData>
{
    /// <summary>
    /// Also exposed as DataArray; both refer to the same array.
    /// </summary>
    public TutorialOutgameUnlockLevelsBalancingData[] dataArray;

    /// <summary>
    /// Serialized with the asset but hidden in the inspector.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public TutorialOutgameUnlockLevelsBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Only the null case is handled here; rows are never sorted or checked.
        if(dataArray == null)
        {
            dataArray = new TutorialOutgameUnlockLevelsBalancingData[0];
        }
    }
}

[Serializable]
public class TutorialOutgameUnlockLevelsBalancingData
{
    /// <summary>
    /// Serialized as the enum value; this class does not check for duplicates across rows.
    /// </summary>
    [SerializeField]
	private TutorialOutgameLevel tutorialoutgamelevel;

    /// <summary>
    /// A plain int; nothing here bounds its range.
    /// </summary>
    [SerializeField]
	private int endlessdone;

    public TutorialOutgameLevel TUTORIALOUTGAMELEVEL
    {
        get
        {
            return tutorialoutgamelevel;
        }

        set
        {
            tutorialoutgamelevel = value;
        }
    }

    public int Endlessdone
    {
        get
        {
            return endlessdone;
        }

        set
        {
            endlessdone = value;
        }
    }
}
