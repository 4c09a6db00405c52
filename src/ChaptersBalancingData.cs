/*
 * Serializable chapter row holding an integer id, a name, an integer required-stars count and an
 * asset name, each in a private Unity-serialized field with a pass-through public property.
 */
using System;
using UnityEngine;

[Serializable]
public class ChaptersBalancingData
{
	[SerializeField]
	int chapterid = default;
	public int Chapterid
	{
		get { return this.chapterid; }
		set { this.chapterid = value; }
	}

	[SerializeField]
	string chaptername = default;
	public string Chaptername
	{
		get { return this.chaptername; }
		set { this.chaptername = value; }
	}

	[SerializeField]
	int requiredstars = default;
	public int Requiredstars
	{
		get { return this.requiredstars; }
		set { this.requiredstars = value; }
	}

	[SerializeField]
	string assetname = default;
	public string Assetname
	{
		get { return this.assetname; }
		set { this.assetname = value; }
	}
}
