/*
 * Serializable row per companion: an ID and Name, the type of its ability, its rarity and an
 * unlocked flag, all stored in private serialized fields behind plain properties.
 */
using System;
using UnityEngine;

[Serializable]
public class CompanionsStaticBalancingData
{
	[SerializeField]
	int id = default;
	public int ID
	{
		get { return this.id; }
		set { this.id = value; }
	}

	[SerializeField]
	string name = default;
	public string Name
	{
		get { return this.name; }
		set { this.name = value; }
	}

	[SerializeField]
	AbilityType abilitytype = default;
	public AbilityType ABILITYTYPE
	{
		get { return this.abilitytype; }
		set { this.abilitytype = value; }
	}

	[SerializeField]
	Rarity rarity = default;
	public Rarity RARITY
	{
		get { return this.rarity; }
		set { this.rarity = value; }
	}

	/// <summary>
	/// Unlocked is false in any row that never sets it.
	/// </summary>
	[SerializeField]
	bool unlocked = default;
	public bool Unlocked
	{
		get { return this.unlocked; }
		set { this.unlocked = value; }
	}
}
