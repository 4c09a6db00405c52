/*
 * Derives a regenerating vital count from one saved timestamp rather than a stored count: vitals
 * are the seconds elapsed since lastTimeStamp divided by _SecondPerVital, clamped to _MaxVital.
 * Adding vitals moves the timestamp back, spending moves it forward, and filling sets it
 * _MaxVitalSecond before now; each successful change is written to PlayerPrefs and saved.
 */
using UnityEngine;
using System;

public abstract class VitalManageAbstract
{
    public const string _timeStampKey = "TimeStamp_Vital";

    public abstract int _SecondPerVital { get;}
    public abstract int _MaxVital { get;}

    /// <summary>
    /// long.MaxValue marks not yet loaded; the first read parses the saved string, and a missing or
    /// unparsable value gives 0, far in the past, so the bar shows full.
    /// </summary>
    long _lastTimeStamp = long.MaxValue;

    public int _MaxVitalSecond { get { return _SecondPerVital * _MaxVital; } }
    public long lastTimeStamp
    {
        get
        {
            if (_lastTimeStamp == long.MaxValue)
            {
                long.TryParse(PlayerPrefs.GetString(_timeStampKey, "0"), out _lastTimeStamp);
            }
            return _lastTimeStamp;
        }
        set { _lastTimeStamp = value; }
    }

    public VitalInfo GetVitalInfo()
    {
        long currentTimeStamp = GetCurrentTimeStamp();
        long ts = currentTimeStamp - lastTimeStamp;
        // With _SecondPerVital 300 and 1000 s elapsed: 3 vitals, and 300 - 100 = 200 s to the next
        // one. The count is clamped to 0.._MaxVital.
        int vital = Mathf.Clamp((int)(ts / _SecondPerVital), 0, _MaxVital);
        int toNextVital = _SecondPerVital - (int)(ts % _SecondPerVital);

        return new VitalInfo(vital, toNextVital, _MaxVital);
    }
    long GetCurrentTimeStamp()
    {
        // Subtracting the epoch converted to local time from local now yields roughly Unix
        // seconds.
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime();
        long currentTimeStamp = (long)((DateTime.Now - startTime).TotalSeconds);
        return currentTimeStamp;
    }

    public bool PlusVital(int count)
    {
        int ts = count * _SecondPerVital;
        // Refused only when already full; below that, a large count pushes elapsed time past the
        // cap and the excess is clamped away when read.
        if (GetVitalInfo().VitalCount >= _MaxVital)
        {
            return false;
        }

        lastTimeStamp -= ts;
        PlayerPrefs.SetString(_timeStampKey, lastTimeStamp.ToString());
        PlayerPrefs.Save();
        return true;
    }

    public bool MinusVital(int count)
    {
        int ts = count * _SecondPerVital;
        long timeToLast = GetCurrentTimeStamp() - lastTimeStamp;
        // Overflow past the cap is trimmed first: with max 5, 300 s per vital and 4000 s elapsed,
        // it becomes 1500 s, and spending 1 leaves 1200 s, or 4 vitals.
        if (timeToLast > _MaxVital * _SecondPerVital)
        {
            lastTimeStamp = GetCurrentTimeStamp() - _MaxVitalSecond;
        }

        if ((GetVitalInfo().VitalCount - count) < 0)
        {
            return false;
        }

        lastTimeStamp += ts;
        PlayerPrefs.SetString(_timeStampKey, lastTimeStamp.ToString());
        PlayerPrefs.Save();
        return true;
    }

    public void SetVitalMax()
    {
        lastTimeStamp = GetCurrentTimeStamp() - _MaxVitalSecond;
        PlayerPrefs.SetString(_timeStampKey, lastTimeStamp.ToString());
        PlayerPrefs.Save();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlusVital(1);
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            MinusVital(1);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            SetVitalMax();
        }
    }

    public struct VitalInfo
    {
        public int VitalCount;
        public int MaxVital;
        public int ToNextVital;

        public VitalInfo(int count, int tonext, int maxvital)
        {
            VitalCount = count;
            ToNextVital = tonext;
            MaxVital = maxvital;
        }

        /// <summary>
        /// 0 once full, since ToNextVital still counts down inside time past the cap.
        /// </summary>
        public int ToNextVital_legal
        {
            get
            {
                if (VitalCount >= MaxVital)
                {
                    return 0;
                }
                else
                {
                    return ToNextVital;
                }
            }
        }

        public bool isMaxVtial()
        {
            return VitalCount == MaxVital;
        }
    }
}
