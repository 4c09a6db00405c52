/*
 * Keeps a daily check-in streak in PlayerPrefs under keys prefixed by GameUniqueName, storing the
 * first and last check-in days as day numbers. CheckIn records today at most once per day and
 * starts the streak if none exists. Refresh clears the streak when a day was skipped, when
 * MaxCheckInDay days are reached and today is not yet checked, or when the last check-in lies
 * after today.
 */
using UnityEngine;
using System;
public abstract class CheckInManageAbstract
{

    /// <summary>
    /// -1 means no check-in is stored and is the default for both saved days.
    /// </summary>
    const int DefaultCheckInDay = -1;

    public abstract int App_Id { get; }
    public abstract int MaxCheckInDay { get; }
    public abstract string GameUniqueName { get; }
    public abstract string NetWorkInfoUrl { get; }
    DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime();

    string LastCheckInDayPlayPre { get { return GameUniqueName + "LastCheckInDay"; } }
    string FirstCheckInDayPlayPre { get { return GameUniqueName + "FirstCheckInDay"; } }
    public string NetWorkCheckinPlayPre { get { return GameUniqueName + "netWorkCheckinInfo"; } }

    public string NetWorkCheckinInfo { get { return PlayerPrefs.GetString(NetWorkCheckinPlayPre, string.Empty); } }
    public bool IsNetWorkCheckinInfoValid { get { return !string.IsNullOrEmpty(NetWorkCheckinInfo); } }
    public bool IsNetWorkPostValid { get { return !string.IsNullOrEmpty(NetWorkInfoUrl); } }
    int LastCheckInDay
    {
        get { return PlayerPrefs.GetInt(LastCheckInDayPlayPre, DefaultCheckInDay); }
        set { PlayerPrefs.SetInt(LastCheckInDayPlayPre, value); }
    }
    int FirstCheckInDay
    {
        get { return PlayerPrefs.GetInt(FirstCheckInDayPlayPre, DefaultCheckInDay); }
        set { PlayerPrefs.SetInt(FirstCheckInDayPlayPre, value); }
    }

    public int AlreadyCheckInDay
    {
        get
        {
            if (FirstCheckInDay == DefaultCheckInDay)
            {
                return 0;
            }
            // Inclusive: first day 100 and last day 102 give 3 days.
            return LastCheckInDay - FirstCheckInDay + 1;
        }
    }

    /// <summary>
    /// Whole days from the epoch, converted to local time, to today's date; this is the day number
    /// that gets stored.
    /// </summary>
    int Today { get { return DateTime.Today.Subtract(startTime).Days; } }
    public bool IsTodayChecked { get { return Today == LastCheckInDay; } }

    //返回签到结果
    public bool CheckIn()
    {
        if (IsTodayChecked)
        {
            return false;
        }

        if (FirstCheckInDay == DefaultCheckInDay)
        {
            FirstCheckInDay = Today;
        }

        LastCheckInDay = Today;
        return true;
    }

    public void Refresh()
    {
        if (LastCheckInDay != DefaultCheckInDay)
        {
            ResetIfDontCheckIn();
        }

        //签到超标
        if (AlreadyCheckInDay >= MaxCheckInDay && Today != LastCheckInDay)
        {
            WipeOff();
        }

        //签到时间耦合（vivo调整系统时间到过去）
        if (LastCheckInDay > Today)
        {
            WipeOff();
        }
    }

    public void ResetIfDontCheckIn()
    {
        //一天没签到重新重签
        if ((Today - LastCheckInDay) >= 2)
        {
            // A gap of 2 or more, such as last 100 and today 102, means day 101 was missed; a gap
            // of 1 keeps the streak.
            WipeOff();
        }
    }

    //清空签到信息
    public void WipeOff()
    {
        LastCheckInDay = DefaultCheckInDay;
        FirstCheckInDay = DefaultCheckInDay;
    }
}
