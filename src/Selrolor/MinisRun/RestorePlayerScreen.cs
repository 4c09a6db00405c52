/*
 * Offers to bring the player back after a run ends, against a countdown, either for hard currency
 * or for free by video, whichever the helper allows. The countdown runs in unscaled time only
 * while this screen is active and no loading spinner covers it; losing focus pauses it. A
 * confirmed tap raises a restore request, and if focus was lost after confirming, a second request
 * with the after-exchange flag is raised when focus returns. Timing out, or hiding before any
 * confirmation, raises the end-screen request once, because EndWaiting sets isConfirmed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {    
    public class RestorePlayerScreen : BaseScreen {
        [Header("Restore Player Screen")]
        [SerializeField] private Image timer;
        [SerializeField] private TextMeshProUGUI cost;
        [SerializeField] private Button payButton;
        [SerializeField] private Button freeButton;
        [SerializeField] private TextMeshProUGUI hardCurrencyAmountText;

        private RestoreSettingsBalancingDataComponent balancingData {
            get { return Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData; }
        }

        private float timeSeconds;

        /// <summary>
        /// Set by a restore tap or by EndWaiting; while it is true the timeout cannot fire and
        /// hiding raises no end-screen request.
        /// </summary>
        private bool isConfirmed;

        /// <summary>
        /// Set when another screen or the spinner takes focus; cleared on each showing and after
        /// the after-exchange request.
        /// </summary>
        private bool focusLost;

        private bool isClosed = true;

        public override ScreenId Id {
            get { return ScreenId.RestorePlayerPopup; }
        }

        public override void SetData(UIEntity parameters) {
            base.SetData(parameters);
            // Shows the gem total carried by the parameters entity, which must have the total gems
            // response.
            SetCurrencyCounter(parameters.uITotalGemsResponse.Amount);
        }
        
        public override void SetVisible(bool visible) {
            base.SetVisible(visible);
            
            if(visible) {
                SetTimer();
                SetCost();
                isClosed = false;
                isConfirmed = false;
                focusLost = false;

                payButton.onClick.RemoveAllListeners();
                freeButton.onClick.RemoveAllListeners();

                payButton.onClick.AddListener(RestoreClicked);
                freeButton.onClick.AddListener(RestoreClicked);

                // Exactly one of the two buttons is visible, and both lead to RestoreClicked.
                bool videoAvailable = PlayerRestoreHelper.IsRestoreForVideoAvailable();
                freeButton.gameObject.SetActive(videoAvailable);
                payButton.gameObject.SetActive(!videoAvailable);
            } else {
                isClosed = true;
                if(!isConfirmed) {
                    EndWaiting();
                }
            }
        }

        void Update() {
            if(IsClickable) {
                // Returning before the countdown step pauses the timer while focus is elsewhere.
                if(!IsFocused()) {
                    focusLost = true;
                    return;
                }

                // Raised once per return of focus after a confirm, because focusLost is cleared
                // here.
                if(focusLost && isConfirmed) {
                    UIEntity uiEntity = uiContext.CreateEntity();
                    uiEntity.isRestorePlayerScreen = true;
                    uiEntity.isUIPlayerRestoreAfterExchange = true;
                    focusLost = false;
                }

                timeSeconds -= GameTime.UnscaledDeltaTime;
                // With an 8 second decision time and 2 seconds gone, the fill is 0.75.
                timer.fillAmount = timeSeconds / balancingData.Map[RestoreSettings.RestoreDecisionTime][0];

                if(timeSeconds <= 0 && !isClosed && !isConfirmed) {
                    isClosed = true;
                    EndWaiting();
                    UIExtensions.CloseDialog(uiContext, this);
                }
            }
        }
    
        private bool IsFocused() {
            if(Contexts.sharedInstance.state.activeScreen.ScreenId != ScreenId.RestorePlayerPopup) {
                return false;
            }

            LoadingSpinnerPopup popup = UIExtensions.GetDialog<LoadingSpinnerPopup>(uiContext);
            if(popup != null && popup.gameObject.activeInHierarchy) {
                return false;
            }

            return true;
        }

        private void RestoreClicked() {
            if(IsClickable) {
                isConfirmed = true;
                UIEntity uiEntity = uiContext.CreateEntity();
                uiEntity.isRestorePlayerScreen = true;
            }
        }

        private void EndWaiting() {
            // Marks the screen as confirmed so the hide branch of SetVisible does not raise the
            // end-screen request a second time.
            isConfirmed = true;
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isEndScreenShow = true;
            uiEntity.isUIAction = true;
        }

        private void SetTimer() {
            timer.fillAmount = 1f;
            timeSeconds = balancingData.Map[RestoreSettings.RestoreDecisionTime][0];
        }

        private void SetCost() {
            // The price comes from the helper, not from the balancing map, and is shown after the
            // hard currency icon with spaces between digit groups.
            int restorePrice = PlayerRestoreHelper.GetRestoreCost();
            cost.text = "<sprite name=\"InlinedIcons_0\"> " + NumbersHelper.GetNumberSplitedBySpaces(restorePrice);
        }

        private void SetCurrencyCounter(int currencyAmount) {
            hardCurrencyAmountText.text = currencyAmount.ToString();
        }
    }
}
