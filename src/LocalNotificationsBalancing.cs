/*
 * A ScriptableObject asset that holds local notification rows, along with sheet and worksheet
 * names that are hidden from the Inspector. Its properties forward to the serialized fields.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalNotificationsBalancing : ScriptableObject, IBalancingSheet<LocalNotificationsBalancingData>
{
	[SerializeField]
	public LocalNotificationsBalancingData[] dataArray = null;

	[SerializeField]
	[HideInInspector]
	string sheetName = string.Empty;

	[SerializeField]
	[HideInInspector]
	string worksheetName = string.Empty;

	public string SheetName { get => this.sheetName; set => this.sheetName = value; }

	public string WorksheetName { get => this.worksheetName; set => this.worksheetName = value; }

	public LocalNotificationsBalancingData[] DataArray { get => this.dataArray; set => this.dataArray = value; }

	/// <summary>
	/// Unity runs this when the asset is loaded or created, so DataArray is an empty array rather
	/// than null until rows are assigned.
	/// </summary>
	private void OnEnable()
	{
		if (dataArray == null)
		{
			dataArray = new LocalNotificationsBalancingData[0];
		}
	}
}
