using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The button of an activity. A subclass names its keys in InitAwake: StateKeyName is set once
    /// the activity's notice was seen, StateKeyNoticeDay holds the day that flag belongs to.
    /// </summary>
    public abstract class MidenoBtnUpdata : MonoBehaviour
    {
        protected string StateKeyName;
        protected string StateKeyNoticeDay;

        public bool AutoShow { get; protected set; }

        protected virtual void Awake()
        {
            InitAwake();
        }

        protected virtual void InitAwake()
        {
        }

        /// <summary>
        /// On a new day the seen flag is cleared, so the notice shows by itself once a day.
        /// </summary>
        protected void InitAutoShow()
        {
            int day = DateTime.Today.DayOfYear;
            if (MidenoUserPrefs.GetInt(StateKeyNoticeDay, -1) != day)
            {
                MidenoUserPrefs.SetInt(StateKeyNoticeDay, day);
                MidenoUserPrefs.SetBool(StateKeyName, false);
            }
            AutoShow = !MidenoUserPrefs.GetBool(StateKeyName, false);
        }

        public virtual bool CanAutoShow()
        {
            InitAutoShow();
            return AutoShow;
        }
    }
}
