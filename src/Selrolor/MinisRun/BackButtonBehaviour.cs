/*
 * Turns a click on the attached Button into a go-back input entity in the shared input context.
 * Awake registers the click listener once, and OnEnable makes the button interactable again and
 * resets its animator to the normal trigger.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class BackButtonBehaviour : MonoBehaviour
    {
        private Button button;

        private void Awake()
        {
            button = GetComponent<Button>();

            if (button != null)
            {
                button.onClick.AddListener(OnBackButton);
            }
        }

        private void OnEnable()
        {
            if (button != null)
            {
                button.interactable = true;

                if (button.animator)
                {
                    button.animator.SetTrigger(button.animationTriggers.normalTrigger);
                }
            }
        }

        private void OnBackButton()
        {
            // While the restore-confirm popup is the active screen, back presses are swallowed and
            // no input entity is created.
            if(MidenoUtil.instance._stateContext.activeScreen.ScreenId == ScreenId.RestoreConfirmPopup)
                return;
            InputEntity input = Contexts.sharedInstance.input.CreateEntity();
            input.isInput = true;
            input.isGoBack = true;
        }
    }
}
