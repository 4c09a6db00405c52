/*
 * Serializable character row combining an id, character, item, ability and rarity enums, a name,
 * an unlock flag, a minimum level and a welcome message; every value sits in a private
 * Unity-serialized field behind a pass-through public property.
 */
using System;
using UnityEngine;

[Serializable]
public class CharactersStaticBalancingData
{
	[SerializeField]
	int id = default;
	public int ID
	{
		get { return this.id; }
		set { this.id = value; }
	}

	/// <summary>
	/// The enum-typed fields below start at each enum's zero value until assigned, like the ints at
	/// zero and the bool at false.
	/// </summary>
	[SerializeField]
	CharacterType charactertype = default;
	public CharacterType CHARACTERTYPE
	{
		get { return this.charactertype; }
		set { this.charactertype = value; }
	}

	[SerializeField]
	ItemType itemtype = default;
	public ItemType ITEMTYPE
	{
		get { return this.itemtype; }
		set { this.itemtype = value; }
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

	[SerializeField]
	bool unlocked = default;
	public bool Unlocked
	{
		get { return this.unlocked; }
		set { this.unlocked = value; }
	}

	[SerializeField]
	int minlevel = default;
	public int Minlevel
	{
		get { return this.minlevel; }
		set { this.minlevel = value; }
	}

	[SerializeField]
	string welcomemessage = default;
	public string Welcomemessage
	{
		get { return this.welcomemessage; }
		set { this.welcomemessage = value; }
	}
}
