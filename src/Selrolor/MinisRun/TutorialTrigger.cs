/*
 * The base trigger asset. Its serialized flag only counts, and can only be set, while IsEnabled is
 * true, and setting it records a change. NotifyIfChanged clears that record and raises
 * OnTriggerChanged, which steps and groups subscribe to. OnDisable resets the flag to false.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public abstract class TutorialTrigger : ScriptableObject
    {
        [SerializeField] private bool isTriggered;

        public event Action OnTriggerChanged;
        public bool IsEnabled { get; set; }

        public virtual bool IsTriggered
        {
            get => IsEnabled && isTriggered;
            set
            {
                if (!IsEnabled)
                {
                    return;
                }
                
                isTriggered = value;
                stateChanged = true;
            }
        }

        private bool stateChanged;

        /// <summary>
        /// Raises the event on every call without checking stateChanged first.
        /// </summary>
        public void NotifyIfChanged()
        {
            stateChanged = false;
            NotifyTriggered();
        }

        public TutorialBaseStep Step { get; set; }

        private void NotifyTriggered()
        {
            OnTriggerChanged?.Invoke();
        }

        protected virtual void OnDisable()
        {
            isTriggered = false;
        }
    }
}
