using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Shows or hides the device id (the SDK's UDID hash) each time the footer's app name is tapped.
    /// </summary>
    public class UDIDDisplay : MonoBehaviour, IDisplayUDIDListener {

        [SerializeField] private TextMeshProUGUI udidText;

        private bool isShown;

        void Start() {
            Contexts.sharedInstance.uI.CreateEntity().AddDisplayUDIDListener(this);
            udidText.gameObject.SetActive(isShown);
        }

        public void Toggle() {
            isShown = !isShown;
            udidText.text = Contexts.sharedInstance.state.valvaTorEntity.uDIDHash.UDID;
            udidText.gameObject.SetActive(isShown);
        }
    }
}
