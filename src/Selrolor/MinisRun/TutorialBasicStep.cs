/*
 * A step asset that listens to its enable and disable triggers. When a trigger's change event
 * fires and it reads as triggered, the step creates a state entity carrying itself, for the enable
 * or the disable case. Subscriptions are added in OnEnable and removed in OnDisable, which Unity
 * calls when the asset loads and unloads.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "TutorialStep", menuName = "Tutorial/TutorialStep")]
    public class TutorialBasicStep : TutorialBaseStep
    {
        private void OnEnable()
        {
            if (EnableTrigger != null)
            {
                EnableTrigger.OnTriggerChanged += EnableStep;
            }

            if (DisableTrigger != null)
            {
                DisableTrigger.OnTriggerChanged += DisableStep;
            }
        }

        private void EnableStep()
        {
            // The event fires on any change, so the current value is checked and a change to false
            // is ignored.
            if (EnableTrigger.IsTriggered)
            {
                Contexts.sharedInstance.state.CreateEntity().AddTutorialStepEnableTriggered(this);
            }
        }

        private void DisableStep()
        {
            if (DisableTrigger.IsTriggered)
            {
                Contexts.sharedInstance.state.CreateEntity().AddTutorialStepDisableTriggered(this);
            }
        }

        private void OnDisable()
        {
            if (EnableTrigger != null)
            {
                EnableTrigger.OnTriggerChanged -= EnableStep;
            }

            if (DisableTrigger != null)
            {
                DisableTrigger.OnTriggerChanged -= DisableStep;
            }
        }
    }
}
