/*
 * Activity view for the school-open dialog that reports visits to tracking. Each show reads a
 * stored enter counter, sends the incremented count, saves it and logs an enter time; for example,
 * a stored 3 is sent and saved as 4. The close that follows logs a leave time. The isEnter flag
 * pairs each leave event with an earlier enter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenView : MidenoDlgActivityView
    {
        private bool isEnter;
        public override void OnShow()
        {
            base.OnShow();

            isEnter = true;
            //获取当前进入人数
            int EnterCount = JKSaveUserPrefs.Instance.GetInt("EnterActivityCountKey", 0);
            //计数加一
            EnterCount++;
            //增加跟踪的数据
            MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "event", EnterCount);
            //保存进入人数
            JKSaveUserPrefs.Instance.SetInt("EnterActivityCountKey", EnterCount);

            // Ticks are 100 ns units, so subtracting the fixed tick offset and dividing by
            // 10,000,000 gives a timestamp in whole seconds.
            MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "evententer_time", (DateTime.UtcNow.ToUniversalTime().Ticks - 621355968000000000) / 10000000);
        }

        public override void OnClose()
        {
            base.OnClose();
            // A leave time is logged only after OnShow has set the flag, and clearing it keeps a
            // repeated close from logging twice.
            if (isEnter)
            {
                isEnter = false;
                MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "eventleave_time", (DateTime.UtcNow.ToUniversalTime().Ticks - 621355968000000000) / 10000000);
            }
        }
    }
}
