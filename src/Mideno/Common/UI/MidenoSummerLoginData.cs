/*
 * Persists the summer login event through MidenoUserPrefs: the daily reward state keyed by
 * calendar day, one state per cumulative tier keyed by tier index, the current tier, the counted
 * login days and the day of the last counted login. LoadLogin raises the day count by at most one
 * per call, and only when the stored login day is at least a day old and the current time lies
 * within the event's begin and end days. LoadReward sets haveReward when today's reward or the
 * current tier's reward is in the Get state.
 */
using System;
namespace Mideno.Common.UI
{
	public class MidenoSummerLoginData : MidenoData
	{
		protected string PurchaseLoginKey = "sr-l-plk";
		protected string PurchaseSumKey = "sr-l-psk";
		protected string LoginDayIndexKey = "sr-l-ldk";
		protected string SumLevelKey = "sr-l-slk";
		protected string LoginDayKey = "sr-l-lldk";
		public override void LoadReward()
		{
			if (this.GetPurchaseLogin(DateTime.Now) == MidenoPurchaseButtonType.Get)
			{
				this.haveReward = true;
				return;
			}
			int sumLevel = this.GetSumLevel();
			if (this.GetPurchaseSum(sumLevel) == MidenoPurchaseButtonType.Get)
			{
				this.haveReward = true;
			}
		}
		public int GetSumLevel()
		{
			return MidenoUserPrefs.GetInt(this.SumLevelKey, 0);
		}
		public void SetSumLevel(int level)
		{
			MidenoUserPrefs.SetInt(this.SumLevelKey, level);
		}
		public int GetLoginDays()
		{
			return MidenoUserPrefs.GetInt(this.LoginDayIndexKey, 0);
		}
		public void SetLoginDays(int days)
		{
			MidenoUserPrefs.SetInt(this.LoginDayIndexKey, days);
		}
		public string GetLoginDayValue()
		{
			return MidenoUserPrefs.GetString(this.LoginDayKey, "19900512");
		}
		public void SetLoginDayValue(string days)
		{
			MidenoUserPrefs.SetString(this.LoginDayKey, days);
		}
		public MidenoPurchaseButtonType GetPurchaseLogin(DateTime dateTime)
		{
			// The key is the base key followed by the date as yyyyMMdd, so each new day reads the
			// default of 1 until a state is stored for it.
			return (MidenoPurchaseButtonType)MidenoUserPrefs.GetInt(this.PurchaseLoginKey + dateTime.ToString("yyyyMMdd"), 1);
		}
		public void SetPurchaseLogin(DateTime dateTime, MidenoPurchaseButtonType receivePanelState)
		{
			MidenoUserPrefs.SetInt(this.PurchaseLoginKey + dateTime.ToString("yyyyMMdd"), (int)receivePanelState);
		}
		public MidenoPurchaseButtonType GetPurchaseSum(int index)
		{
			// Tiers with no stored state read as 0.
			return (MidenoPurchaseButtonType)MidenoUserPrefs.GetInt(this.PurchaseSumKey + index.ToString(), 0);
		}
		public void SetPurchaseSum(int index, MidenoPurchaseButtonType receivePanelState)
		{
			MidenoUserPrefs.SetInt(this.PurchaseSumKey + index.ToString(), (int)receivePanelState);
		}
		public void LoadLogin(bool bUse)
		{
			if (!bUse)
			{
				return;
			}
			// A stored day that fails to parse as yyyyMMdd throws here, and the exception is
			// swallowed without counting a day.
			try
			{
				int loginDays = this.GetLoginDays();
				string loginDayValue = this.GetLoginDayValue();
				DateTime dateTime = DateTime.ParseExact(loginDayValue, "yyyyMMdd", null);
				DateTime now = DateTime.Now;
				if (now > dateTime && now >= MidenoSingleton<MidenoSummerData>.Instance.MidenoLoginData.BeginDay && now <= MidenoSingleton<MidenoSummerData>.Instance.MidenoLoginData.EndDay)
				{
					// The gap runs from the stored day's midnight to now. With a stored day of
					// yesterday and a time of 08:00 the gap is 32 hours, so the stored day becomes
					// today and the count goes up by one, while a second call today finds a gap
					// under a day and counts nothing.
					TimeSpan timeSpan = new TimeSpan(dateTime.Ticks);
					TimeSpan timeSpan2 = new TimeSpan(now.Ticks);
					TimeSpan timeSpan3 = timeSpan.Subtract(timeSpan2).Duration();
					if (timeSpan3.Days >= 1)
					{
						dateTime = now;
						string value = dateTime.ToString("yyyyMMdd");
						this.SetLoginDayValue(value);
						loginDays++;
						this.SetLoginDays(loginDays);
					}
				}
			}
			catch
			{
			}
		}
	}
}
