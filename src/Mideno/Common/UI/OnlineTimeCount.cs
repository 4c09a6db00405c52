/*
 * Counts the time the app stays in focus and keeps it in user prefs, so the count survives pauses
 * and restarts within one UTC day. The stored timestamp marks the start of the current interval.
 * Update adds elapsed whole minutes to a stored minute total and runs a seconds countdown, while
 * focus loss and quit save the progress. A change of UTC date resets the totals and raises the
 * day-change and lottery flags.
 */
using UnityEngine;
using System;

namespace Mideno.Common.UI
{
    public class OnlineTimeCount : MonoBehaviour
    {
        private DateTime nowtime;
        private DateTime lasttime;

        public int DuringMinutes;
        public int DuringSeconds;

        const string LastLotteryTime = "LastLotteryTime";
        const string Daychange = "Daychange";
        const string DuringTimeMinutes = "DuringTimeMinutes";
        const string DuringTimeSeconds = "DuringTimeSeconds";
        const string canLottery = "canLottery";
        const string Minutes = "Minutes";
        const string Seconds = "Seconds";
        public void init()
        {
            // A missing timestamp reads as MinValue, whose date never matches today, so the first
            // run starts from a reset state.
            lasttime = MidenoUserPrefs.GetDateTime(LastLotteryTime, DateTime.MinValue);
            if (lasttime.Date != DateTime.UtcNow.Date)
            {
                MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
                MidenoUserPrefs.SetBool(Daychange, true);
                MidenoUserPrefs.SetInt(DuringTimeMinutes, 0);
                MidenoUserPrefs.SetInt(DuringTimeSeconds, 0);
                MidenoUserPrefs.SetBool(canLottery, true);
            }
            else
            {
                // Restamping with the current time starts a fresh interval, so time while the app
                // was closed is not counted.
                MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
            }
        } 
        void Update()
        {
            // Here a missing timestamp defaults to the current time, so it never triggers the day
            // reset.
            lasttime = MidenoUserPrefs.GetDateTime(LastLotteryTime, System.DateTime.UtcNow);
            if (lasttime.Date != DateTime.UtcNow.Date)
            {
                MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
                MidenoUserPrefs.SetBool(Daychange, true);
                MidenoUserPrefs.SetInt(DuringTimeMinutes, 0);
                MidenoUserPrefs.SetInt(DuringTimeSeconds, 0);
                MidenoUserPrefs.SetBool(canLottery, true);
            }
            nowtime = System.DateTime.UtcNow;
            // Duration keeps the span positive even when the stored time is later than the current
            // time.
            TimeSpan during = nowtime.Subtract(lasttime).Duration();
            DuringMinutes = (int)during.TotalMinutes + MidenoUserPrefs.GetInt(DuringTimeMinutes, 0);
            // DuringSeconds counts down from 59. Example: with 2 stored minutes, no stored seconds
            // and 75 s elapsed, TotalMinutes gives 1, so DuringMinutes is 3, and 59 minus 15 gives
            // 44.
            DuringSeconds = 59 - during.Seconds - MidenoUserPrefs.GetInt(DuringTimeSeconds, 0);
            // The current totals are written on every frame under the Minutes and Seconds keys.
            MidenoUserPrefs.SetInt(Minutes, DuringMinutes);
            MidenoUserPrefs.SetInt(Seconds, DuringSeconds);

            // Fires when stored seconds exist and the countdown reaches zero, or when the stored
            // seconds alone reach 59. It then restarts the interval, adds one minute and clears
            // the stored seconds. For example, with 20 stored seconds it fires 39 s into the
            // interval.
            if ((DuringSeconds <= 0 && MidenoUserPrefs.GetInt(DuringTimeSeconds, 0) != 0) || MidenoUserPrefs.GetInt(DuringTimeSeconds, 0) >= 59)
            {
                MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
                DuringMinutes = DuringMinutes + 1;
                MidenoUserPrefs.SetInt(DuringTimeMinutes, DuringMinutes);
                MidenoUserPrefs.SetInt(DuringTimeSeconds, 0);
            }
        }
        void OnApplicationFocus(bool focus)
        {
            if (focus)
            {
                // Regaining focus repeats init's day check and restarts the interval, so time
                // spent out of focus is not counted.
                lasttime = MidenoUserPrefs.GetDateTime(LastLotteryTime, DateTime.MinValue);
                if (lasttime.Date != DateTime.UtcNow.Date)
                {
                    MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
                    MidenoUserPrefs.SetBool(Daychange, true);
                    MidenoUserPrefs.SetInt(DuringTimeMinutes, 0);
                    MidenoUserPrefs.SetInt(DuringTimeSeconds, 0);
                    MidenoUserPrefs.SetBool(canLottery, true);
                }
                else
                {
                    MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
                }
            }
            else
            {
                MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
                // Saves DuringMinutes, which already includes the earlier stored minutes; the next
                // interval then counts whole minutes from zero on top of it.
                MidenoUserPrefs.SetInt(DuringTimeMinutes, DuringMinutes);
                // Saves the seconds elapsed in the current minute. 59 minus DuringSeconds equals
                // the interval's seconds plus the earlier stored seconds, so a countdown at 44
                // saves 15.
                MidenoUserPrefs.SetInt(DuringTimeSeconds, 59 - DuringSeconds);
            }
        }
        void OnApplicationQuit()
        {
            // Quitting saves progress the same way as losing focus, so the next init continues
            // from these totals on the same day.
            MidenoUserPrefs.SetDateTime(LastLotteryTime, System.DateTime.UtcNow);
            MidenoUserPrefs.SetInt(DuringTimeMinutes, DuringMinutes);
            MidenoUserPrefs.SetInt(DuringTimeSeconds, 59 - DuringSeconds);
        }
    }
}
