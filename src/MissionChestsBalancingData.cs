/*
 * One serializable sheet row pairing a mission id with a chest id, each kept in a private field
 * behind a read-write property.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionChestsBalancingData
{
	[SerializeField]
	int missionid = default;
	public int Missionid
	{
		get { return this.missionid; }
		set { this.missionid = value; }
	}

	[SerializeField]
	int chestid = default;
	public int Chestid
	{
		get { return this.chestid; }
		set { this.chestid = value; }
	}
}
