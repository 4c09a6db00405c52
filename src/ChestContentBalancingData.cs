/*
 * Serializable row stored in private [SerializeField] fields behind plain properties. Its fields
 * have the same types as ChestRewardData's: GROUPTYPE, ITEMTYPE and RARITY sit where Group, Type
 * and Rarity are, and Amountmin and Amountmax sit where AmountMin and AmountMax are.
 */
using System;
using UnityEngine;

/// <summary>
/// One possible reward of a chest; the columns are those of ChestContentOverrideConfig.
/// </summary>
[Serializable]
public class ChestContentBalancingData
{
	/// <summary>
	/// Chestid is also a column of ChestsListBalancingData, so rows of the two sheets can be
	/// matched on it.
	/// </summary>
	[SerializeField]
	int chestid = default;
	public int Chestid
	{
		get { return this.chestid; }
		set { this.chestid = value; }
	}

	[SerializeField]
	GroupType grouptype = default;
	public GroupType GROUPTYPE
	{
		get { return this.grouptype; }
		set { this.grouptype = value; }
	}

	[SerializeField]
	ItemType itemtype = default;
	public ItemType ITEMTYPE
	{
		get { return this.itemtype; }
		set { this.itemtype = value; }
	}

	[SerializeField]
	Rarity rarity = default;
	public Rarity RARITY
	{
		get { return this.rarity; }
		set { this.rarity = value; }
	}

	[SerializeField]
	int index = default;
	public int Index
	{
		get { return this.index; }
		set { this.index = value; }
	}

	/// <summary>
	/// Probability is a float stored exactly as written; nothing here relates it to the other rows.
	/// </summary>
	[SerializeField]
	float probability = default;
	public float Probability
	{
		get { return this.probability; }
		set { this.probability = value; }
	}

	/// <summary>
	/// Amountmin and Amountmax are two independent ints that both start at 0.
	/// </summary>
	[SerializeField]
	int amountmin = default;
	public int Amountmin
	{
		get { return this.amountmin; }
		set { this.amountmin = value; }
	}

	[SerializeField]
	int amountmax = default;
	public int Amountmax
	{
		get { return this.amountmax; }
		set { this.amountmax = value; }
	}
}
