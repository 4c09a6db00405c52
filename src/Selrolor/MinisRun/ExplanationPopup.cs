/*
 * Fills a popup with localized texts for the ExplanationType taken from the UI entity, plus an
 * action button for some types. Each SetData first hides the IAP button; when an explanation is
 * present it also hides the regular button and clears its listeners, so each case shows only the
 * button it needs and handlers never stack. Button handlers close this dialog and pass the request
 * on by creating entities: a shop open action, a reward video transaction, or an IAP buy request.
 */
using System;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class ExplanationPopup : BasePopupScreen
    {
        [SerializeField] private TextMeshProUGUI titleText = default;
        [SerializeField] private TextMeshProUGUI descriptionText = default;

        [SerializeField] private Button regualarButton = default;
        [SerializeField] private TextMeshProUGUI regularButtonText = default;

        [SerializeField] private Button iapButton = default;
        [SerializeField] private Text iapCostText = default;

        public override ScreenId Id => ScreenId.ExplanationPopup;

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);

            // A new entity flagged isUIExplanationPopupShown is created every time the popup
            // becomes visible, not only the first time.
            if (visible)
            {
                Contexts.sharedInstance.uI.CreateEntity().isUIExplanationPopupShown = true;
            }
        }

        public override void SetData(UIEntity parameters)
        {
            iapButton.gameObject.SetActive(false);

            // With no parameters or no explanation, the texts and the regular button keep their
            // previous state; only the IAP button has been hidden.
            if (null == parameters || false == parameters.hasUIDisplayExplanation)
            {
                return;
            }

            regualarButton.gameObject.SetActive(false);
            regualarButton.onClick.RemoveAllListeners();

            switch (parameters.uIDisplayExplanation.ExplanationType)
            {
                case ExplanationType.Coins:
                    titleText.text = ScriptLocalization.explenation_not_enough_coins_title;
                    // The format argument is a TextMeshPro inline sprite tag placed into the
                    // localized description.
                    descriptionText.text = string.Format(ScriptLocalization.explenation_not_enough_coins_description, " <sprite name=InlinedIcons_1>");
                    regualarButton.gameObject.SetActive(true);
                    regualarButton.onClick.AddListener(() => OpenShop(ShopGroupType.SoftCurrency));
                    break;
                case ExplanationType.Gems:
                    titleText.text = ScriptLocalization.explenation_not_enough_gems_title;
                    descriptionText.text = string.Format(ScriptLocalization.explenation_not_enough_gems_description, " <sprite name=InlinedIcons_0>");
                    regualarButton.gameObject.SetActive(true);
                    regualarButton.onClick.AddListener(() => OpenShop(ShopGroupType.HardCurrency));
                    break;
                case ExplanationType.IapFail:
                    titleText.text = ScriptLocalization.iap_transaction_failed_title;
                    descriptionText.text = ScriptLocalization.iap_transaction_failed_desc;
                    break;
                case ExplanationType.IapCancel:
                    titleText.text = ScriptLocalization.iap_transaction_cancelled_title;
                    descriptionText.text = ScriptLocalization.iap_transaction_cancelled_desc;
                    break;
                case ExplanationType.NoInternet:
                    titleText.text = ScriptLocalization.no_internet_title;
                    descriptionText.text = ScriptLocalization.no_internet_desc;
                    break;
                case ExplanationType.IapNotAvailable:
                    titleText.text = ScriptLocalization.iap_not_available_title;
                    descriptionText.text = ScriptLocalization.iap_not_available_desc;
                    break;
                case ExplanationType.ExchangeDailyMission:
                    titleText.text = ScriptLocalization.daily_mission_exchange_title;
                    descriptionText.text = ScriptLocalization.daily_mission_exchange_desc;
                    regualarButton.gameObject.SetActive(true);
                    regualarButton.onClick.AddListener(ExchangeDialyMission);
                    // Uses the SDK entity when present; SetExchangeButton falls back to the free label.
                    SetExchangeButton();
                    break;
                case ExplanationType.RewardVideoNotAvailable:
                    titleText.text = ScriptLocalization.reward_video_not_avail_title;
                    descriptionText.text = ScriptLocalization.reward_video_not_avail_description;
                    break;
                case ExplanationType.BuyHardCurrency:
                    // Without the missing-currency data this case changes nothing, so the title
                    // and description stay as they were.
                    if (parameters.hasUIBuyMissingHardCurrencyExplenation)
                    {
                        titleText.text = ScriptLocalization.buy_missing_diamonds_title;
                        // The first format argument is the missing amount, the second an inline
                        // sprite tag.
                        descriptionText.text = string.Format(ScriptLocalization.buy_missing_diamonds_description,
                            parameters.uIBuyMissingHardCurrencyExplenation.Data.Amount, " <sprite name=InlinedIcons_0>");
                        iapButton.gameObject.SetActive(true);
                        iapCostText.text = parameters.uIBuyMissingHardCurrencyExplenation.Data.Price;
                        // Clearing first leaves exactly one buy handler after repeated calls.
                        iapButton.onClick.RemoveAllListeners();
                        // Copied into a local so the handler uses the product id from this call.
                        string productId = parameters.uIBuyMissingHardCurrencyExplenation.Data.ProductId;
                        iapButton.onClick.AddListener(() => BuyHardCurrency(productId));
                    }
                    break;
                case ExplanationType.ChestPurchaseLimitReached:
                    titleText.text = ScriptLocalization.chest_purchase_limit_title;
                    descriptionText.text = ScriptLocalization.chest_purchase_limit_description;
                    break;
                default:
                    // Any ExplanationType without a case here throws, so a new enum value needs
                    // its own case.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Without the SDK state entity, the purchase becomes an IapNotAvailable explanation
        /// action; otherwise a state entity carrying the buy request for packId is created. The
        /// dialog closes in both cases.
        /// </summary>
        private void BuyHardCurrency(string packId)
        {
            if (Contexts.sharedInstance.state.valvaTorEntity == null)
            {
                UIEntity openPopupAction = uiContext.CreateEntity();
                openPopupAction.isUIAction = true;
                openPopupAction.AddUIDisplayExplanation(ExplanationType.IapNotAvailable);
            }
            else
            {
                StateEntity iapForPackEntity = Contexts.sharedInstance.state.CreateEntity();
                iapForPackEntity.AddValvaTorIapBuyRequest(packId, null);
            }

            uiContext.CloseDialog(this);
        }

        /// <summary>
        /// Closes this popup before queuing the shop action. The coins case opens SoftCurrency and
        /// the gems case opens HardCurrency.
        /// </summary>
        private void OpenShop(ShopGroupType type)
        {
            uiContext.CloseDialog(this);

            UIEntity openShopAction = uiContext.CreateEntity();
            openShopAction.isUIAction = true;
            openShopAction.AddUIOpenShop(type);
        }

        /// <summary>
        /// Closes this popup and starts a reward video transaction by flagging a new state entity.
        /// </summary>
        private void ExchangeDialyMission()
        {
            uiContext.CloseDialog(this);

            StateEntity rewareVideoShowAdEntity = Contexts.sharedInstance.state.CreateEntity();
            rewareVideoShowAdEntity.isRewardVideoBeginTransaction = true;
        }

        /// <summary>
        /// Shows the free video label only when all four checks hold: the SDK state entity exists,
        /// a reward ad was fetched, its manager reports a loaded video, and the network is
        /// reachable. Any failed check gives the daily_mission_free label.
        /// </summary>
        private void SetExchangeButton()
        {
            StateEntity sdkEntity = Contexts.sharedInstance.state.valvaTorEntity;

            if (sdkEntity != null && sdkEntity.isValvaTorRewardAdFetched && sdkEntity.valvaTorRewardedAdManager.Manager.IsVideoLoaded()
                && Application.internetReachability != NetworkReachability.NotReachable)
            {
                regularButtonText.text = ScriptLocalization.daily_mission_free_video;
            }
            else 
            {
                regularButtonText.text = string.Format(ScriptLocalization.daily_mission_free);
            }
        }
    }
}
