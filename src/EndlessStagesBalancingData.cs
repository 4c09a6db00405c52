/*
 * One row of the endless stage sheet: a stage id, a level id, a sequence of difficulty values, the
 * world speed, and spawn probabilities for ability tokens and for chests of five rarities. Each
 * value lives in a private [SerializeField] field so that Unity stores it in the asset, and its
 * property only forwards reads and writes.
 */
using System;
using UnityEngine;

[Serializable]
public class EndlessStagesBalancingData
{
	[SerializeField]
	int stageid = default;
	public int Stageid
	{
		get { return this.stageid; }
		set { this.stageid = value; }
	}

	[SerializeField]
	string levelid = default;
	public string Levelid
	{
		get { return this.levelid; }
		set { this.levelid = value; }
	}

	/// <summary>
	/// The getter returns the stored array itself, not a copy. Changing an element through
	/// Difficultysequence therefore changes this row, and every reader of it sees the change.
	/// </summary>
	[SerializeField]
	int[] difficultysequence = default;
	public int[] Difficultysequence
	{
		get { return this.difficultysequence; }
		set { this.difficultysequence = value; }
	}

	[SerializeField]
	float worldspeed = default;
	public float Worldspeed
	{
		get { return this.worldspeed; }
		set { this.worldspeed = value; }
	}

	[SerializeField]
	float abilitytokenprobability = default;
	public float Abilitytokenprobability
	{
		get { return this.abilitytokenprobability; }
		set { this.abilitytokenprobability = value; }
	}

	/// <summary>
	/// The five chest probabilities are independent floats. Nothing in this class checks their
	/// range or makes them add up to any total.
	/// </summary>
	[SerializeField]
	float chestfreeprobablility = default;
	public float Chestfreeprobablility
	{
		get { return this.chestfreeprobablility; }
		set { this.chestfreeprobablility = value; }
	}

	[SerializeField]
	float chestcommonprobablility = default;
	public float Chestcommonprobablility
	{
		get { return this.chestcommonprobablility; }
		set { this.chestcommonprobablility = value; }
	}

	[SerializeField]
	float chestrareprobablility = default;
	public float Chestrareprobablility
	{
		get { return this.chestrareprobablility; }
		set { this.chestrareprobablility = value; }
	}

	[SerializeField]
	float chestepicprobablility = default;
	public float Chestepicprobablility
	{
		get { return this.chestepicprobablility; }
		set { this.chestepicprobablility = value; }
	}

	[SerializeField]
	float chestlegendaryprobablility = default;
	public float Chestlegendaryprobablility
	{
		get { return this.chestlegendaryprobablility; }
		set { this.chestlegendaryprobablility = value; }
	}
}
