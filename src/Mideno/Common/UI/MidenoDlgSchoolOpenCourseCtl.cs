/*
 * Controller for the course dialog: it wires the model's reward-status event to the view, routes
 * button actions to the model or the view, and records usage counts. Each counted action reads an
 * integer from JKSaveUserPrefs, adds one, sends it as a SchoolOpen tracking event and writes it
 * back, so the number reported is the running total including the current action. RemoveEvent
 * detaches the same handler that AddEvent attaches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenCourseCtl : MidenoDlgCtl<MidenoDlgSchoolOpenCourseView, MidenoDlgSchoolOpenCourseMod>
    {
        
        public MidenoDlgSchoolOpenCourseCtl()
        {
        }
        
        protected override void Awake()
        {
            base.Awake();
        }
        
        protected override void AddEvent()
        {
            // Once subscribed, every ButtonStatus assignment in the model toggles the view's claim
            // and show-course buttons.
            MidenoDlgMod.UpdataRewardStatus += MidenoDlgView.UpdataRewardStatusButton;
            // Counts dialog openings: a stored 4 becomes 5, and 5 is both reported and saved.
            int index = JKSaveUserPrefs.Instance.GetInt("HistoryPageKey", 0);
	        index++;
	        MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "historypage", index);
	        JKSaveUserPrefs.Instance.SetInt("HistoryPageKey", index);
        }
        
        protected override void RemoveEvent()
        {
            MidenoDlgMod.UpdataRewardStatus -= MidenoDlgView.UpdataRewardStatusButton;
        }
        
        public override void OnButtonClick(MidenoButtonAction action, object data)
        {
            switch (action)
            {
                case MidenoButtonAction.Confirm:
                    MidenoDlgMod.ReceiveLoginReward();
                    break;
                case MidenoButtonAction.OpenDlg:
                {
	                MidenoDlgView.OpenCourseUI();
	                int index = JKSaveUserPrefs.Instance.GetInt("HistoryKey", 0);
	                index++;
	                MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "history", index);
	                JKSaveUserPrefs.Instance.SetInt("HistoryKey", index);
	                // Ticks minus the tick count at 1970-01-01, divided by ten million ticks per
	                // second, gives Unix time in whole seconds.
	                MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "history_time", (DateTime.UtcNow.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L);
                    break;
                }
                case MidenoButtonAction.Close:
                    MidenoDlgView.HideCourseUI();
                    break;
                case MidenoButtonAction.Ok:
                {
	                MidenoDlgView.SavePic();
	                // Re-evaluates the reward button after the picture step, because StartInit
	                // enables it only when the saved-picture flag is set and the reward is
	                // unclaimed.
	                MidenoDlgMod.StartInit();
	                int index = JKSaveUserPrefs.Instance.GetInt("HistorySaveKey", 0);
	                index++;
	                MidenoPluginManage.Instance.AddTrackingEvent("SchoolOpen", "historysave", index);
	                JKSaveUserPrefs.Instance.SetInt("HistorySaveKey", index);
                    break;
                }
                default:
                    base.OnButtonClick(action, data);
                    break;
            }
        }

    }
    
}
