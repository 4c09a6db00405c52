/*
 * Acts as a hub popup with EULA, privacy policy, ePrivacy and country code buttons, each raising a
 * UI entity that asks for the matching screen. It registers itself once as a country code
 * listener, so SetCountryCodeOnButton and SetButtonState can update the country button from
 * outside. It also refreshes that button from the saved code each time it is shown. Two flags
 * record whether the ePrivacy or country code popup was opened from here, because those popups
 * reopen this one when they hide; only a plain close goes back to the settings screen.
 */
using Entitas;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class PrivacyAndLegalPopup : BasePopupScreen, IO7SdkCountryCodeListener {
        [SerializeField] private Button eulaButton;
        [SerializeField] private Button privacyPolicyButton;
        [SerializeField] private Button ePrivacyButton;
        [SerializeField] private Button countryCodeButton;
        [SerializeField] private TextMeshProUGUI countryCodeNameText;
        [SerializeField] private TextMeshProUGUI countryCodeText;

        /// <summary>
        /// Set by OpenEPrivacy and cleared on hide; while it is true, hiding does not open the
        /// settings screen.
        /// </summary>
        private bool ePrivacyOpened = false;
        private bool countryCodeOpened = false;

        public override ScreenId Id {
            get { return ScreenId.PrivacyAndLegacyPopup; }
        }

        public void Start() {
            // Registration happens once per component start, not once per showing.
            uiContext.CreateEntity().AddValvaTorCountryCodeListener(this);
        }

        public override void SetVisible(bool visible) {
            base.SetVisible(visible);

            if(visible) {
                SetCountryButtonState();
                // Listeners are cleared before adding so repeated showings do not stack duplicate
                // handlers on each button.
                eulaButton.onClick.RemoveAllListeners();
                eulaButton.onClick.AddListener(OpenEula);

                privacyPolicyButton.onClick.RemoveAllListeners();
                privacyPolicyButton.onClick.AddListener(OpenPrivacyPolicy);

                ePrivacyButton.onClick.RemoveAllListeners();
                ePrivacyButton.onClick.AddListener(OpenEPrivacy);

                countryCodeButton.onClick.RemoveAllListeners();
                countryCodeButton.onClick.AddListener(OpenCountryCode);
            } else {
                // A hide caused by a sub-popup opening skips the settings screen; the flags are
                // then reset so the next plain close does return there.
                if(!ePrivacyOpened && !countryCodeOpened) {
                    UIExtensions.OpenDialog<SettingsScreen>(uiContext, true);
                }
                countryCodeOpened = false;
                ePrivacyOpened = false;
            }

            // Runs only when the popup is hidden, so the country button stays hidden until
            // SetCountryButtonState or a listener callback shows it again.
            if(!visible) {
                countryCodeButton.gameObject.SetActive(false);
            }
        }

        private void OpenEula() {
            if(!IsClickable) {
                return;
            }
            // Each request is a UI entity flagged isSettingsScreen plus the specific open flag;
            // EULA and privacy policy also raise a state entity flagged for an event to be sent.
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isSettingsScreen = true;
            uiEntity.isUIOpenEula = true;
            var stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.isEulaClickedEventToBeSent = true;
        }

        private void OpenPrivacyPolicy() {
            if(!IsClickable) {
                return;
            }
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isSettingsScreen = true;
            uiEntity.isUIOpenPrivacyPolicy = true;
            var stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.isPrivacyAndLegalClickedEventToBeSent = true;
        }

        private void OpenEPrivacy() {
            if(!IsClickable) {
                return;
            }
            // Set before the request so that if this popup is hidden while the ePrivacy popup
            // opens, the settings screen is not opened.
            ePrivacyOpened = true;
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isSettingsScreen = true;
            uiEntity.isUIOpenEPrivacy = true;
        }

        private void OpenCountryCode() {
            if(!IsClickable) {
                return;
            }
            countryCodeOpened = true;
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isUIOpenCountryCodes = true;
            uiEntity.isSettingsScreen = true;
        }

        private void SetCountryButtonState() {
            StateEntity countryCodeEntity = Contexts.sharedInstance.state
                .GetEntitiesWithName("countryCodeKey")
                .SingleEntity();
            // A missing entity or missing string data yields an empty code, which still shows the
            // button.
            string code = (countryCodeEntity != null && countryCodeEntity.hasStringData) ? countryCodeEntity.stringData.Value : string.Empty;

            SetCountryCodeOnButton(code);
        }

        public void SetButtonState(bool canShow) {
            countryCodeButton.gameObject.SetActive(canShow);
        }

        public void SetCountryCodeOnButton(string code) {
            // An empty code centers the text and shows the button, and "NotShow" hides the button.
            // Any other code top-aligns the text and puts the code in the name label.
            switch(code) {
                case "":
                    countryCodeText.alignment = TextAlignmentOptions.Center;
                    countryCodeNameText.text = code;
                    SetButtonState(true);
                    break;
                case "NotShow":
                    SetButtonState(false);
                    break;
                default:
                    countryCodeText.alignment = TextAlignmentOptions.Top;
                    countryCodeNameText.text = code;
                    SetButtonState(true);
                    break;
            };
        }
    }
}
