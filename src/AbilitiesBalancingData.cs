/*
 * Serializable ability row: an AbilityType and three strings, each held in a private serialized
 * field that Unity saves, with a public property passing reads and writes straight through.
 */
using System;
using UnityEngine;

[Serializable]
public class AbilitiesBalancingData
{
	[SerializeField]
	AbilityType abilitytype = default;
	public AbilityType ABILITYTYPE
	{
		get { return this.abilitytype; }
		set { this.abilitytype = value; }
	}

	[SerializeField]
	string name = default;
	public string Name
	{
		get { return this.name; }
		set { this.name = value; }
	}

	[SerializeField]
	string assetname = default;
	public string Assetname
	{
		get { return this.assetname; }
		set { this.assetname = value; }
	}

	[SerializeField]
	string description = default;
	public string Description
	{
		get { return this.description; }
		set { this.description = value; }
	}
}
