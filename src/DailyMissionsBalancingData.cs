/*
 * Serializable daily mission row with a Missionid, a DailyMissionGroup and DailyMissionType, a
 * Title, an int goal, and an item given by type, index and amount. Each value lives in a private
 * serialized field behind a plain property.
 */
using System;
using UnityEngine;

[Serializable]
public class DailyMissionsBalancingData
{
	[SerializeField]
	int missionid = default;
	public int Missionid
	{
		get { return this.missionid; }
		set { this.missionid = value; }
	}

	[SerializeField]
	DailyMissionGroup dailymissiongroup = default;
	public DailyMissionGroup DAILYMISSIONGROUP
	{
		get { return this.dailymissiongroup; }
		set { this.dailymissiongroup = value; }
	}

	[SerializeField]
	DailyMissionType dailymissiontype = default;
	public DailyMissionType DAILYMISSIONTYPE
	{
		get { return this.dailymissiontype; }
		set { this.dailymissiontype = value; }
	}

	[SerializeField]
	string title = default;
	public string Title
	{
		get { return this.title; }
		set { this.title = value; }
	}

	[SerializeField]
	int dailymissiongoal = default;
	public int Dailymissiongoal
	{
		get { return this.dailymissiongoal; }
		set { this.dailymissiongoal = value; }
	}

	/// <summary>
	/// ITEMTYPE with Itemindex forms the same pair of columns as ITEMTYPE with Index in
	/// ChestContentBalancingData; Itemamount is a separate count.
	/// </summary>
	[SerializeField]
	ItemType itemtype = default;
	public ItemType ITEMTYPE
	{
		get { return this.itemtype; }
		set { this.itemtype = value; }
	}

	[SerializeField]
	int itemindex = default;
	public int Itemindex
	{
		get { return this.itemindex; }
		set { this.itemindex = value; }
	}

	[SerializeField]
	int itemamount = default;
	public int Itemamount
	{
		get { return this.itemamount; }
		set { this.itemamount = value; }
	}
}
