using System;
using UnityEngine;

/// <summary>
/// One starting value of the economy, such as the coins a new player gets.
/// </summary>
[Serializable]
public class EconomyBalancingData
{
	[SerializeField]
	EnumSettings enumsettings = default;
	public EnumSettings ENUMSETTINGS
	{
		get { return this.enumsettings; }
		set { this.enumsettings = value; }
	}

	[SerializeField]
	int amount = default;
	public int Amount
	{
		get { return this.amount; }
		set { this.amount = value; }
	}
}
