/*
 * Controller for the summer spend-back coin dialog. It links the model's change events to the
 * view's update methods and routes the Confirm button to the model's claim method. It also
 * refreshes the model every time the dialog shows.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSummerConsumeBackCoinCtl : MidenoDlgCtl<MidenoDlgSummerConsumeBackCoinView, MidenoDlgSummerConsumeBackCoinMod>
    {
        protected override void Awake()
        {
            base.Awake();

        }
        /// <summary>
        /// Each model event is forwarded straight to the matching view method, so once these are
        /// added, every set of a model property redraws the view.
        /// </summary>
        protected override void AddEvent()
        {
            this.MidenoDlgMod.UpdataConsumeMoney += this.MidenoDlgView.UpdataConsumeMoney;

            this.MidenoDlgMod.UpdataPurchasePanelConsumeMoneyButton += this.MidenoDlgView.UpdataPurchasePanelConsumeMoneyButton;
            this.MidenoDlgMod.UpdataPurchasePanelPurchase += this.MidenoDlgView.UpdataPurchasePanelPurchase;
        }

        /// <summary>
        /// Removes exactly the handlers added in AddEvent, so afterwards the model keeps no
        /// delegates pointing at this view.
        /// </summary>
        protected override void RemoveEvent()
        {
            this.MidenoDlgMod.UpdataConsumeMoney -= this.MidenoDlgView.UpdataConsumeMoney;

            this.MidenoDlgMod.UpdataPurchasePanelConsumeMoneyButton -= this.MidenoDlgView.UpdataPurchasePanelConsumeMoneyButton;
            this.MidenoDlgMod.UpdataPurchasePanelPurchase -= this.MidenoDlgView.UpdataPurchasePanelPurchase;
        }
        public override void OnButtonClick(MidenoButtonAction action, object data)
        {
            switch (action)
            {
                case MidenoButtonAction.Confirm:
                    this.MidenoDlgMod.ReceiveLoginReward();

                    break;
                // Ok is handled here by doing nothing, so it never reaches the base handler.
                case MidenoButtonAction.Ok:
                    break;
                default:
                    base.OnButtonClick(action, data);
                    break;
            }
        }
        protected override void OnShow()
        {
            base.OnShow();
            // StartInit reads the stored spend total and pushes it, the button state and the
            // current tier's reward to the view. It also sets the tier that a later Confirm will
            // claim.
            this.MidenoDlgMod.StartInit();
        }
    }
}
