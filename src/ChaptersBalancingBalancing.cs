/*
 * Unity asset in the same shape as the other balancing sheets, whose array holds
 * ChaptersBalancingBalancingData rows; that row type declares no fields, so its elements store no
 * values of their own, and OnEnable swaps a null array for an empty one.
 */
using System;
using UnityEngine;

[Serializable]
public class ChaptersBalancingBalancing : ScriptableObject, IBalancingSheet<ChaptersBalancingBalancingData>
{
	[SerializeField]
	public ChaptersBalancingBalancingData[] dataArray = null;

	[SerializeField]
	[HideInInspector]
	string sheetName = string.Empty;

	[SerializeField]
	[HideInInspector]
	string worksheetName = string.Empty;

	public string SheetName { get => this.sheetName; set => this.sheetName = value; }

	public string WorksheetName { get => this.worksheetName; set => this.worksheetName = value; }

	public ChaptersBalancingBalancingData[] DataArray { get => this.dataArray; set => this.dataArray = value; }

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new ChaptersBalancingBalancingData[0];
		}
	}
}
