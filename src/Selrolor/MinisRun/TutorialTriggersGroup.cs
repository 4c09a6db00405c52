/*
 * Combines child triggers into one with an All, Any or Not condition. OnEnable subscribes to each
 * child's change event. On any change, the group recomputes its state and stores it through the
 * base setter, which is ignored while the group itself is disabled. Reading IsTriggered on an
 * enabled group evaluates the children live rather than using the stored flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "TriggersGroup", menuName = "Tutorial/Triggers/TriggersGroup")]
    public sealed class TutorialTriggersGroup : TutorialTrigger
    {
        [SerializeField] private Conditions condition;
        
        [SerializeField] private List<TutorialTrigger> triggers;

        public List<TutorialTrigger> Triggers => triggers;

        public override bool IsTriggered
        {
            get => IsEnabled && GetTriggerState();
            set => base.IsTriggered = value;
        }

        private bool GetTriggerState()
        {
            // An empty list is never triggered, whatever the condition, so Not with no children is
            // false as well.
            if (triggers.Count == 0)
            {
                return false;
            }
            
            switch (condition)
            {
                case Conditions.All:
                    for (var index = triggers.Count - 1; index >= 0; index--)
                    {
                        var trigger = triggers[index];
                        // A null slot counts as not triggered, so under All it makes the whole
                        // group false.
                        var isTriggered = trigger != null && trigger.IsTriggered;

                        if (!isTriggered)
                        {
                            return false;
                        }
                    }

                    return true;
                case Conditions.Any:
                    for (var index = triggers.Count - 1; index >= 0; index--)
                    {
                        var trigger = triggers[index];
                        var isTriggered = trigger != null && trigger.IsTriggered;

                        if (isTriggered)
                        {
                            return true;
                        }
                    }

                    return false;
                
                // Not is true only when no child is triggered: with children A false and B true,
                // it returns false.
                case Conditions.Not:
                    for (var index = triggers.Count - 1; index >= 0; index--)
                    {
                        var trigger = triggers[index];
                        var isTriggered = trigger != null && trigger.IsTriggered;

                        if (isTriggered)
                        {
                            return false;
                        }
                    }

                    return true;
            }

            return false;
        }

        private void OnEnable()
        {
            // A null list is skipped silently and an empty one logs a warning; in both cases
            // nothing is subscribed.
            if (triggers == null)
            {
                return;
            }
            
            if (triggers.Count == 0)
            {
                Debug.LogWarning("[Tutorial] Triggers list is empty");
                return;
            }

            foreach (var trigger in triggers)
            {
                if (null == trigger)
                {
                    continue;
                }
                
                trigger.OnTriggerChanged += TriggerChanged;
            }
        }

        private void TriggerChanged()
        {
            // Stores the result through the base setter, which records the change but does not
            // raise this group's own event.
            IsTriggered = GetTriggerState();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            
            // Uses the same null-slot skip as OnEnable so that each subscribed child is
            // unsubscribed.
            foreach (var trigger in triggers)
            {
                if (trigger == null)
                {
                    continue;
                }
                
                trigger.OnTriggerChanged -= TriggerChanged;
            }
        }

        private enum Conditions
        {
            All,
            Any,
            Not
        }
    }
}
