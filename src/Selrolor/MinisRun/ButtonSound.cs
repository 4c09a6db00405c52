/*
 * On each pointer click of the button, requests a big or small tap sound by adding an entity with
 * the sound id to the shared state context.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    [RequireComponent(typeof(Button))]
    public class ButtonSound : MonoBehaviour, IPointerClickHandler
    {
        private enum ClickType
        {
            Big,
            Small,
        }

        [SerializeField]
        private ClickType clickType;

        [SerializeField]
        private UnityEngine.UI.Button button;

        private void Awake()
        {
            if (null == button)
            {
                button = GetComponent<UnityEngine.UI.Button>();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (button != null)
            {
                // Disabled or non-interactable buttons stay silent; if no Button was found, every
                // click plays the sound.
                if (button.enabled == false || button.interactable == false)
                {
                    return;
                }
            }

            Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(clickType == ClickType.Big ? "button_tap_big" : "button_tap_small");
        }
    }
}
