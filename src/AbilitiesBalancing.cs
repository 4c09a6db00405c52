/*
 * Unity asset holding a serialized array of ability rows and two Inspector-hidden name strings,
 * all read and written directly through the IBalancingSheet properties.
 */
using System;
using UnityEngine;

[Serializable]
public class AbilitiesBalancing : ScriptableObject, IBalancingSheet<AbilitiesBalancingData>
{
	[SerializeField]
	public AbilitiesBalancingData[] dataArray = null;

	[SerializeField]
	[HideInInspector]
	string sheetName = string.Empty;

	[SerializeField]
	[HideInInspector]
	string worksheetName = string.Empty;

	public string SheetName { get => this.sheetName; set => this.sheetName = value; }

	public string WorksheetName { get => this.worksheetName; set => this.worksheetName = value; }

	public AbilitiesBalancingData[] DataArray { get => this.dataArray; set => this.dataArray = value; }

	private void OnEnable()
	{
		// Unity calls OnEnable when the asset loads, so a missing array becomes empty rather than
		// null.
		if (dataArray == null)
		{
			dataArray = new AbilitiesBalancingData[0];
		}
	}
}
