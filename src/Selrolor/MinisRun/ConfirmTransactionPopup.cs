/*
 * Holds one transaction entity from SetData until a button is pressed. SetData shows each price
 * row only when the transaction has that price. Confirm clears the confirmation flag and starts
 * the transaction again. Cancel destroys the transaction entity. Both buttons drop the stored
 * reference and post a UI action asking for the popup to be hidden.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Asks the player to confirm a transaction that requires it, showing its prices. It stays
    /// hidden after opening until SetData hands it the transaction.
    /// </summary>
    public class ConfirmTransactionPopup : BasePopupScreen
    {
        [SerializeField]
        private GameObject softCurrencyPrice;
        [SerializeField]
        private TextMeshProUGUI softCurrencyPriceText;
        [SerializeField]
        private GameObject hardCurrencyPrice;
        [SerializeField]
        private TextMeshProUGUI hardCurrencyPriceText;

        /// <summary>
        /// Null before SetData and after either button. In that state a second confirm does
        /// nothing, and a cancel only hides the popup.
        /// </summary>
        private StateEntity transaction;

        public override ScreenId Id => ScreenId.ConfirmTransactionPopup;

        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            if (parameters == null || !parameters.hasUIDisplayTransactionConfrimation)
            {
                return;
            }

            transaction = parameters.uIDisplayTransactionConfrimation.transaction;

            // Each row is switched on or off every time, so a price row left over from an earlier
            // transaction does not stay visible.
            softCurrencyPrice.SetActive(transaction.hasSoftCurrnecyPrice);
            if (transaction.hasSoftCurrnecyPrice)
            {
                softCurrencyPriceText.text = NumbersHelper.GetNumberSplitedBySpaces(transaction.softCurrnecyPrice.Amount);
            }

            hardCurrencyPrice.SetActive(transaction.hasHardCurrencyPrice);
            if (transaction.hasHardCurrencyPrice)
            {
                hardCurrencyPriceText.text = NumbersHelper.GetNumberSplitedBySpaces(transaction.hardCurrencyPrice.Amount);
            }

            SetVisible(true);
        }

        /// <summary>
        /// Drops the confirmation requirement and begins the transaction again, so it is validated
        /// and granted.
        /// </summary>
        public void OnConfirmClicked()
        {
            if (!IsClickable || transaction == null)
                return;

            transaction.isTransactionRequireConfirmation = false;
            transaction.isTransactionBegin = true;
            // After restarting the transaction, the popup gives up its reference, so later clicks
            // cannot touch that entity again.
            transaction = null;
            Hide();
        }

        public void OnCancelClicked()
        {
            if (!IsClickable)
                return;

            if (transaction != null)
            {
                // Cancelling destroys the transaction entity itself, rather than leaving it
                // waiting.
                transaction.isDestroyed = true;
                transaction = null;
            }
            Hide();
        }

        private void Hide()
        {
            // The popup does not close itself. It creates a UI action entity flagged to hide the
            // confirmation, for the UI systems to act on.
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isUIAction = true;
            uiEntity.isUIHideTransactionConfirmation = true;
        }
    }
}
