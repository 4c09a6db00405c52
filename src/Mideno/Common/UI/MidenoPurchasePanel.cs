using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    /// <summary>
    /// A reward row: what it gives, a tip line, and one button whose look follows the claim state.
    /// </summary>
    public class MidenoPurchasePanel : MonoBehaviour
    {
        [SerializeField] protected MidenoButtonBase PurchaseButton;
        [SerializeField] protected Text PurchaseText;
        [SerializeField] protected Text TipText;
        [SerializeField] protected GameObject GetWaitState;
        [SerializeField] protected GameObject GetState;
        [SerializeField] protected GameObject IsGetState;
        [SerializeField] protected GameObject TimeOutState;

        public void RegisterButton(MidenoButtonAction action, MidenoButtonActionCallback callback)
        {
            PurchaseButton.RegisterClick(action, callback);
        }

        public void SetPurchaseContext(MidenoPurchaseType purchase, int amount)
        {
            PurchaseText.text = amount + MidenoCommonFun.GetPurchaseChinaText(purchase);
        }

        public void ShowText(string text)
        {
            TipText.text = text;
        }

        /// <summary>
        /// Hide hides the button; every other state shows it with that state's look.
        /// </summary>
        public void ShowButton(MidenoPurchaseButtonType buttonType)
        {
            PurchaseButton.gameObject.SetActive(buttonType != MidenoPurchaseButtonType.Hide);
            GetWaitState.SetActive(buttonType == MidenoPurchaseButtonType.GetWait);
            GetState.SetActive(buttonType == MidenoPurchaseButtonType.Get);
            IsGetState.SetActive(buttonType == MidenoPurchaseButtonType.IsGet);
            TimeOutState.SetActive(buttonType == MidenoPurchaseButtonType.TimeOut);
        }
    }
}
