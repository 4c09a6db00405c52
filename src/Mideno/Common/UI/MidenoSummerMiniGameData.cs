/*
 * Stores the mini-game side of the summer event in MidenoUserPrefs: the set of distinct mini-game
 * IDs played, how many tier rewards have been claimed, and the day of the year these belong to.
 * The current tier is derived rather than stored. GetSumLevel resets the data on a new day and
 * then picks the first tier whose Count exceeds the claimed count. The reward type, amount and
 * needed play count all index SummerPlayList by that tier.
 */
using System;
using System.Collections.Generic;
namespace Mideno.Common.UI
{
	public class MidenoSummerMiniGameData : MidenoData
	{
		protected string AlreadyReceiveCountKey = "sr-m-prk";
		protected string PlayedMiniGameCountKey = "sr-m-pmc";
		protected string MiniGameDayKey = "sr-m-mnd";
		protected string MiniGameIDCollectKey = "sr-m-mic";
		/// <summary>
		/// Duplicate IDs are ignored, so the play count is the number of distinct games played
		/// since the last reset.
		/// </summary>
		public void AddMiniGameID(string id)
		{
			List<string> collectionAsList = MidenoUserPrefs.GetCollectionAsList(this.MiniGameIDCollectKey, new List<string>());
			if (!collectionAsList.Contains(id))
			{
				collectionAsList.Add(id);
				MidenoUserPrefs.SetCollection(this.MiniGameIDCollectKey, collectionAsList);
			}
		}
		public bool IsReceiveAble()
		{
			return this.GetPlayMiniGameCount() >= this.GetCurrentPurchaseRewardNeedCount();
		}
		public bool IsRewardValid()
		{
			return this.GetAlreadyReceiveCount() < MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count;
		}
		public MidenoPurchaseType GetCurrentPurchaseType()
		{
			int sumLevel = this.GetSumLevel();
			return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[sumLevel].Purchase;
		}
		public int GetCurrentPurchaseRewardAmount()
		{
			int sumLevel = this.GetSumLevel();
			return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[sumLevel].Amount;
		}
		public int GetCurrentPurchaseRewardNeedCount()
		{
			int sumLevel = this.GetSumLevel();
			return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[sumLevel].Count;
		}
		/// <summary>
		/// With tier Counts of 1, 3 and 5 and two claims the result is 1. Once the claimed count
		/// reaches the last Count the last index is returned, so the result never exceeds Count -
		/// 1, and it is -1 for an empty list.
		/// </summary>
		public int GetSumLevel()
		{
			this.CheckAndResetSetData();
			int alreadyReceiveCount = this.GetAlreadyReceiveCount();
			for (int i = 0; i < MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count; i++)
			{
				int count = MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[i].Count;
				if (alreadyReceiveCount < count)
				{
					return i;
				}
			}
			return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count - 1;
		}
		public override void LoadReward()
		{
		}
		/// <summary>
		/// Static, so CheckAndResetSetData does its work once per process, shared by every
		/// instance.
		/// </summary>
		private static bool isCheck = false;
		public void CheckAndResetSetData()
		{
			if (isCheck)
			{
				return;
			}
			int dayOfYear = System.DateTime.Today.DayOfYear;
			// On a new day of the year the claimed count and the played ID list are cleared, so
			// GetSumLevel starts again from the first tier whose Count is above zero.
			if (this.GetMiniGameDay() != dayOfYear)
			{
				this.SetMiniGameDay(dayOfYear);
				this.SetAlreadyReceiveCount(0);
				MidenoUserPrefs.SetCollection(this.MiniGameIDCollectKey, new List<string>());
			}
			isCheck = true;
		}
		public int GetAlreadyReceiveCount()
		{
			return MidenoUserPrefs.GetInt(this.AlreadyReceiveCountKey, 0);
		}
		private void SetAlreadyReceiveCount(int count)
		{
			MidenoUserPrefs.SetInt(this.AlreadyReceiveCountKey, count);
		}
		public void AddAlreadyReciveCount(int count)
		{
			this.SetAlreadyReceiveCount(this.GetAlreadyReceiveCount() + count);
		}
		public int GetPlayMiniGameCount()
		{
			// Counts the stored IDs without running the daily reset check.
			return MidenoUserPrefs.GetCollectionAsList(this.MiniGameIDCollectKey, new List<string>()).Count;
		}
		private int GetMiniGameDay()
		{
			// Returns -1 when unset, which matches no DayOfYear value (1 to 366), so the first
			// check always resets.
			return MidenoUserPrefs.GetInt(this.MiniGameDayKey, -1);
		}
		private void SetMiniGameDay(int days)
		{
			MidenoUserPrefs.SetInt(this.MiniGameDayKey, days);
		}
	}
}
