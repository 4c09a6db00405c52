using System;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Shows the time left until an end time, refreshed by the state's once-a-second clock, and
    /// calls back once when it runs out.
    /// </summary>
    public class CountDownTimerView : MonoBehaviour, ICurrentTimeListener
    {
        [SerializeField]
        private TextMeshProUGUI timerText;

        private DateTime endTime;
        private Action onCompleted;
        private StateEntity listenerEntity;

        /// <summary>
        /// A later call replaces the end time and the callback.
        /// </summary>
        public void Setup(DateTime end, Action completed)
        {
            endTime = end;
            onCompleted = completed;

            if (listenerEntity == null)
            {
                listenerEntity = Contexts.sharedInstance.state.CreateEntity();
                listenerEntity.AddCurrentTimeListener(this);
            }

            StateEntity clock = Contexts.sharedInstance.state.currentRealTimeEntity;
            CurrentTimeChanged(clock != null ? clock.currentRealTime.CurrentTime : DateTime.Now);
        }

        public void CurrentTimeChanged(DateTime currentTime)
        {
            if (this == null)
            {
                return;
            }

            TimeSpan left = endTime - currentTime;
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }

            // Hours are not wrapped into days: 26 hours left reads 26:00:00.
            timerText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);

            if (left == TimeSpan.Zero && onCompleted != null)
            {
                Action completed = onCompleted;
                onCompleted = null;
                completed();
            }
        }

        private void OnDestroy()
        {
            if (listenerEntity != null)
            {
                listenerEntity.isDestroyed = true;
                listenerEntity = null;
            }
        }
    }
}
