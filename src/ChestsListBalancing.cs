/*
 * Scriptable asset that stores the chests list rows together with the names of the sheet and
 * worksheet they belong to, as IBalancingSheet expects.
 */
using System;
using UnityEngine;

[Serializable]
public class ChestsListBalancing : ScriptableObject, IBalancingSheet<ChestsListBalancingData>
{
	[SerializeField]
	public ChestsListBalancingData[] dataArray = null;

	[SerializeField]
	[HideInInspector]
	string sheetName = string.Empty;

	[SerializeField]
	[HideInInspector]
	string worksheetName = string.Empty;

	public string SheetName { get => this.sheetName; set => this.sheetName = value; }

	public string WorksheetName { get => this.worksheetName; set => this.worksheetName = value; }

	public ChestsListBalancingData[] DataArray { get => this.dataArray; set => this.dataArray = value; }

	/// <summary>
	/// Replaces a missing row array with an empty one when the asset is enabled, so loops over
	/// DataArray see zero rows rather than null.
	/// </summary>
	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new ChestsListBalancingData[0];
		}
	}
}
