/*
 * Pairs a DifficultyLevelsEnum key with an int Amount. Both default to the enum's zero value and
 * 0, and are read and written through plain properties.
 */
using System;
using UnityEngine;

/// <summary>
/// One difficulty parameter and its value.
/// </summary>
[Serializable]
public class DifficultyLevelsSettingsBalancingData
{
	[SerializeField]
	DifficultyLevelsEnum difficultylevelsenum = default;
	public DifficultyLevelsEnum DIFFICULTYLEVELSENUM
	{
		get { return this.difficultylevelsenum; }
		set { this.difficultylevelsenum = value; }
	}

	[SerializeField]
	int amount = default;
	public int Amount
	{
		get { return this.amount; }
		set { this.amount = value; }
	}
}
