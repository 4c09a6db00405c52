/*
 * Unity asset holding a serialized array of static character rows and two Inspector-hidden name
 * strings exposed through IBalancingSheet.
 */
using System;
using UnityEngine;

[Serializable]
public class CharactersStaticBalancing : ScriptableObject, IBalancingSheet<CharactersStaticBalancingData>
{
	[SerializeField]
	public CharactersStaticBalancingData[] dataArray = null;

	[SerializeField]
	[HideInInspector]
	string sheetName = string.Empty;

	[SerializeField]
	[HideInInspector]
	string worksheetName = string.Empty;

	public string SheetName { get => this.sheetName; set => this.sheetName = value; }

	public string WorksheetName { get => this.worksheetName; set => this.worksheetName = value; }

	public CharactersStaticBalancingData[] DataArray { get => this.dataArray; set => this.dataArray = value; }

	/// <summary>
	/// Runs when Unity loads or creates the asset, giving code that reads DataArray an empty array
	/// instead of null.
	/// </summary>
	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new CharactersStaticBalancingData[0];
		}
	}
}
