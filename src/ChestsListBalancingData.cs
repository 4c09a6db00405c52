/*
 * Serializable chest row kept in private [SerializeField] fields with plain get/set properties. It
 * holds a Chestid, item type and rarity, a Name, a content description and an Assetname, a shop
 * visibility flag, two wait times, two prices and a range of parts amounts.
 */
using System;
using UnityEngine;

/// <summary>
/// One chest of the chests list; the columns are those of ChestsListOverrideConfig.
/// </summary>
[Serializable]
public class ChestsListBalancingData
{
	/// <summary>
	/// This is the same key that ChestContentBalancingData rows carry, so the chest contents can be
	/// matched to this chest.
	/// </summary>
	[SerializeField]
	int chestid = default;
	public int Chestid
	{
		get { return this.chestid; }
		set { this.chestid = value; }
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
	string contentdescription = default;
	public string Contentdescription
	{
		get { return this.contentdescription; }
		set { this.contentdescription = value; }
	}

	[SerializeField]
	Rarity rarity = default;
	public Rarity RARITY
	{
		get { return this.rarity; }
		set { this.rarity = value; }
	}

	/// <summary>
	/// Shopvisibility is false in any row that never sets it.
	/// </summary>
	[SerializeField]
	bool shopvisibility = default;
	public bool Shopvisibility
	{
		get { return this.shopvisibility; }
		set { this.shopvisibility = value; }
	}

	[SerializeField]
	string assetname = default;
	public string Assetname
	{
		get { return this.assetname; }
		set { this.assetname = value; }
	}

	/// <summary>
	/// Initialwaittime and Waittime are separate int columns, and this class fixes no unit for
	/// either.
	/// </summary>
	[SerializeField]
	int initialwaittime = default;
	public int Initialwaittime
	{
		get { return this.initialwaittime; }
		set { this.initialwaittime = value; }
	}

	[SerializeField]
	int waittime = default;
	public int Waittime
	{
		get { return this.waittime; }
		set { this.waittime = value; }
	}

	/// <summary>
	/// Pricesc and Pricehc are two independent int prices, each starting at 0.
	/// </summary>
	[SerializeField]
	int pricesc = default;
	public int Pricesc
	{
		get { return this.pricesc; }
		set { this.pricesc = value; }
	}

	[SerializeField]
	int pricehc = default;
	public int Pricehc
	{
		get { return this.pricehc; }
		set { this.pricehc = value; }
	}

	/// <summary>
	/// Minpartsamount and Maxpartsamount are the two bounds of a range, held as independent ints.
	/// </summary>
	[SerializeField]
	int minpartsamount = default;
	public int Minpartsamount
	{
		get { return this.minpartsamount; }
		set { this.minpartsamount = value; }
	}

	[SerializeField]
	int maxpartsamount = default;
	public int Maxpartsamount
	{
		get { return this.maxpartsamount; }
		set { this.maxpartsamount = value; }
	}
}
