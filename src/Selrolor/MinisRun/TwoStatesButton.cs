using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// A button with an active and an inactive look; the look follows whether it can be pressed.
    /// </summary>
    public class TwoStatesButton : MonoBehaviour
    {
        [SerializeField]
        private Button button;
        [SerializeField]
        private GameObject activeState;
        [SerializeField]
        private GameObject inactiveState;

        protected Button Button => button;

        public void SetInteractable(bool interactable)
        {
            button.interactable = interactable;
            activeState.SetActive(interactable);
            inactiveState.SetActive(!interactable);
        }
    }
}
