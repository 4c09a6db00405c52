/*
 * Persists sign-in progress in MidenoUserPrefs: a login-day count, the last sign-in day as a
 * yyyyMMdd string, a claim state per date and a claim state per cumulative level. LoadLogin
 * advances the day count at most once per day within the event window. LoadReward sets haveReward
 * when today's reward or the current level's reward is claimable.
 */
using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoSchoolOpenLoginData : MidenoData
    {
        protected string PurchaseLoginKey = "sr-l-plk";
        protected string PurchaseSumKey = "sr-l-psk";
        protected string LoginDayIndexKey = "sr-l-ldk";
        protected string SumLevelKey = "sr-l-slk";
        protected string LoginDayKey = "sr-l-lldk";
        
        public MidenoSchoolOpenLoginData()
        {
        }
        
        public override void LoadReward()
        {
            // This only ever sets haveReward to true; when neither reward is Get, the field keeps
            // its previous value.
            if (GetPurchaseLogin(DateTime.Now) == MidenoPurchaseButtonType.Get)
            {
                haveReward = true;
                return;
            }
            
            int level = GetSumLevel();
            if (GetPurchaseSum(level) == MidenoPurchaseButtonType.Get)
            {
                haveReward = true;
                return;
            }
        }
        
        public int GetSumLevel()
        {
            return MidenoUserPrefs.GetInt(SumLevelKey, 0);
        }
        
        public void SetSumLevel(int level)
        {
            MidenoUserPrefs.SetInt(SumLevelKey, level);
        }
        
        public int GetLoginDays()
        {
            return MidenoUserPrefs.GetInt(LoginDayIndexKey, 0);
        }

        public void SetLoginDays(int days)
        {
            MidenoUserPrefs.SetInt(LoginDayIndexKey, days);
        }

        public string GetLoginDayValue()
        {
            return MidenoUserPrefs.GetString(LoginDayKey, "19900512");
        }

        public void SetLoginDayValue(string days)
        {
            MidenoUserPrefs.SetString(LoginDayKey, days);
        }
        
        public MidenoPurchaseButtonType GetPurchaseLogin(DateTime dateTime)
        {
            // The key is PurchaseLoginKey followed by the eight-digit local date, so each calendar
            // day has its own entry; a day with no entry reads as enum value 1.
            return (MidenoPurchaseButtonType)MidenoUserPrefs.GetInt(PurchaseLoginKey + dateTime.ToString("yyyyMMdd"), 1);
        }
        
        public void SetPurchaseLogin(DateTime dateTime, MidenoPurchaseButtonType receivePanelState)
        {
            MidenoUserPrefs.SetInt(PurchaseLoginKey + dateTime.ToString("yyyyMMdd"), (int)receivePanelState);
        }
        
        public MidenoPurchaseButtonType GetPurchaseSum(int index)
        {
            // Per-level entries default to enum value 0, unlike the per-date default of 1.
            return (MidenoPurchaseButtonType)MidenoUserPrefs.GetInt(PurchaseSumKey + index.ToString(), 0);
        }
        
        public void SetPurchaseSum(int index, MidenoPurchaseButtonType receivePanelState)
        {
            MidenoUserPrefs.SetInt(PurchaseSumKey + index.ToString(), (int)receivePanelState);
        }

        public void LoadLogin(bool bUse)
        {
            if (!bUse)
            {
                return;
            }
            
            // The empty catch swallows any exception, such as a stored day that fails to parse.
            // Parsing happens before any write, so the count stays unchanged in that case.
            try
            {
                int index = this.GetLoginDays();
                string nDayTime = this.GetLoginDayValue();

                string format = "yyyyMMdd";
                DateTime dtSigninDay = DateTime.ParseExact(nDayTime, format, null);

                DateTime dtNow = DateTime.Now;

                // The count advances only when now is past the stored day and inside
                // MidenoLoginData's BeginDay to EndDay range; outside that range it stays frozen.
                if (dtNow > dtSigninDay && dtNow >= MidenoSchoolOpenData.Instance.MidenoLoginData.BeginDay && dtNow <= MidenoSchoolOpenData.Instance.MidenoLoginData.EndDay)
                {
                    TimeSpan originTimeSpan = new TimeSpan(dtSigninDay.Ticks);
                    TimeSpan nowTimeSpan = new TimeSpan(dtNow.Ticks);

                    TimeSpan dayGap = originTimeSpan.Subtract(nowTimeSpan).Duration();
                    // The stored day parses to its midnight, so any time on a later calendar day
                    // is at least 24 hours past it. For example, the next day at 00:30 gives a
                    // 24.5-hour gap and counts, while the same day at 23:00 does not.
                    if (dayGap.Days >= 1)
                    {
                        dtSigninDay = dtNow;

                        string newSigninDayString = dtSigninDay.ToString("yyyyMMdd");
                        this.SetLoginDayValue(newSigninDayString);

                        index++;
                        this.SetLoginDays(index);
                    }
                }
            }catch{}
        }
    }
}
