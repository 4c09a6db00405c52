/*
 * One serializable row of the missions sheet: a mission's id, chapter and type, three star values,
 * world speed, camera size, and background and world skin names. Each value lives in a private
 * serialized field behind a read-write property, so the sheet importer can fill it and game code
 * can read it.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionsBalancingData
{
	[SerializeField]
	int id = default;
	public int ID
	{
		get { return this.id; }
		set { this.id = value; }
	}

	[SerializeField]
	int chapter = default;
	public int Chapter
	{
		get { return this.chapter; }
		set { this.chapter = value; }
	}

	[SerializeField]
	MissionType missiontype = default;
	public MissionType MISSIONTYPE
	{
		get { return this.missiontype; }
		set { this.missiontype = value; }
	}

	[SerializeField]
	int star1 = default;
	public int Star1
	{
		get { return this.star1; }
		set { this.star1 = value; }
	}

	[SerializeField]
	int star2 = default;
	public int Star2
	{
		get { return this.star2; }
		set { this.star2 = value; }
	}

	[SerializeField]
	int star3 = default;
	public int Star3
	{
		get { return this.star3; }
		set { this.star3 = value; }
	}

	[SerializeField]
	int worldspeed = default;
	public int Worldspeed
	{
		get { return this.worldspeed; }
		set { this.worldspeed = value; }
	}

	[SerializeField]
	int camerasize = default;
	public int Camerasize
	{
		get { return this.camerasize; }
		set { this.camerasize = value; }
	}

	/// <summary>
	/// Unlike the int fields, which start at 0, Background and Worldskin stay null unless the
	/// importer sets them.
	/// </summary>
	[SerializeField]
	string background = default;
	public string Background
	{
		get { return this.background; }
		set { this.background = value; }
	}

	[SerializeField]
	string worldskin = default;
	public string Worldskin
	{
		get { return this.worldskin; }
		set { this.worldskin = value; }
	}
}
