/*
 * Unity asset holding a serialized array of character upgrade rows, plus sheet and worksheet names
 * hidden from the Inspector but still serialized; OnEnable replaces a null array with a
 * zero-length one so a freshly loaded asset has a non-null DataArray.
 */
using System;
using UnityEngine;

[Serializable]
public class CharactersUpgradesBalancing : ScriptableObject, IBalancingSheet<CharactersUpgradesBalancingData>
{
	[SerializeField]
	public CharactersUpgradesBalancingData[] dataArray = null;

	[SerializeField]
	[HideInInspector]
	string sheetName = string.Empty;

	[SerializeField]
	[HideInInspector]
	string worksheetName = string.Empty;

	public string SheetName { get => this.sheetName; set => this.sheetName = value; }

	public string WorksheetName { get => this.worksheetName; set => this.worksheetName = value; }

	public CharactersUpgradesBalancingData[] DataArray { get => this.dataArray; set => this.dataArray = value; }

	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new CharactersUpgradesBalancingData[0];
		}
	}
}
