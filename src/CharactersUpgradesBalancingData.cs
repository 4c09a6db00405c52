/*
 * Holds one row of a character upgrade table in private [SerializeField] fields, which Unity
 * saves, behind plain get/set properties: an ID and Level, that level's Stamina, the two costs
 * Upgradecostsc and Upgradecostparts, and the ability's parameter and duration.
 */
using System;
using UnityEngine;

[Serializable]
public class CharactersUpgradesBalancingData
{
	[SerializeField]
	int id = default;
	public int ID
	{
		get { return this.id; }
		set { this.id = value; }
	}

	[SerializeField]
	int level = default;
	public int Level
	{
		get { return this.level; }
		set { this.level = value; }
	}

	[SerializeField]
	int stamina = default;
	public int Stamina
	{
		get { return this.stamina; }
		set { this.stamina = value; }
	}

	[SerializeField]
	int upgradecostsc = default;
	public int Upgradecostsc
	{
		get { return this.upgradecostsc; }
		set { this.upgradecostsc = value; }
	}

	[SerializeField]
	int upgradecostparts = default;
	public int Upgradecostparts
	{
		get { return this.upgradecostparts; }
		set { this.upgradecostparts = value; }
	}

	/// <summary>
	/// The two ability columns are floats and the rest are ints; every field starts at zero.
	/// </summary>
	[SerializeField]
	float abilityparameter = default;
	public float Abilityparameter
	{
		get { return this.abilityparameter; }
		set { this.abilityparameter = value; }
	}

	[SerializeField]
	float abilityduration = default;
	public float Abilityduration
	{
		get { return this.abilityduration; }
		set { this.abilityduration = value; }
	}
}
