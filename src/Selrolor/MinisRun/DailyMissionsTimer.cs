/*
 * Counts down to 24 hours after the last daily mission reset. On completion it creates a saved
 * state entity named "DailyMissionDataSend" flagged for a daily mission refresh.
 */
using System;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DailyMissionsTimer : MonoBehaviour
    {
        [SerializeField]
        private CountDownTimerView Counter;

        public void SetData()
        {
            SetTimer();
        }

        private void SetTimer()
        {
            DateTime lastResetTime = DailyMissionsHelper.GetLastResetTime();
            DateTime timerTarget = lastResetTime.AddHours(24);
            Counter.Setup(timerTarget, OnTimerCompleted);
        }

        public void HideTimer(bool canHide)
        {
            // canHide true deactivates the whole timer object.
            gameObject.SetActive(!canHide);
        }

        public void OnTimerCompleted()
        {
            StateEntity stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.isSavedData = true;
            stateEntity.AddName("DailyMissionDataSend");
            stateEntity.isDailyMissionRefresh = true;
        }
    }
}
