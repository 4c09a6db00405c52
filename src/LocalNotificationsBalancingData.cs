/*
 * One notification row with a title, message text and an integer delay, each held in a serialized
 * field behind a property that forwards reads and writes.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalNotificationsBalancingData
{
	[SerializeField]
	string title = default;
	public string Title
	{
		get { return this.title; }
		set { this.title = value; }
	}

	[SerializeField]
	string message = default;
	public string Message
	{
		get { return this.message; }
		set { this.message = value; }
	}

	[SerializeField]
	int delay = default;
	public int Delay
	{
		get { return this.delay; }
		set { this.delay = value; }
	}
}
