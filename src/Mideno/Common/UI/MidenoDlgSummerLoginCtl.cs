/*
 * Controller for the summer login dialog. It hooks four model events to the view's update methods
 * and sends the two panel buttons to the model: Confirm to ReceiveLoginReward and Ok to
 * ReceiveSumReward.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSummerLoginCtl : MidenoDlgCtl<MidenoDlgSummerLoginView, MidenoDlgSummerLoginMod>
    {
        protected override void Awake()
        {
            base.Awake();

        }
        /// <summary>
        /// The level, login-day and both button states reach the view only through these delegates,
        /// so the view redraws whenever the model raises them.
        /// </summary>
        protected override void AddEvent()
        {
            this.MidenoDlgMod.UpdataSumLevel += this.MidenoDlgView.UpdataSumLevel;
            this.MidenoDlgMod.UpdataLoginDay += this.MidenoDlgView.UpdataLoginDay;
            this.MidenoDlgMod.UpdataPurchasePanelLoginButton += this.MidenoDlgView.UpdataPurchasePanelLoginButton;
            this.MidenoDlgMod.UpdataPurchasePanelSumButton += this.MidenoDlgView.UpdataPurchasePanelSumButton;
        }

        /// <summary>
        /// Mirrors AddEvent handler for handler; any handler left attached would keep the model
        /// calling into this view.
        /// </summary>
        protected override void RemoveEvent()
        {
            this.MidenoDlgMod.UpdataSumLevel -= this.MidenoDlgView.UpdataSumLevel;
            this.MidenoDlgMod.UpdataLoginDay -= this.MidenoDlgView.UpdataLoginDay;
            this.MidenoDlgMod.UpdataPurchasePanelLoginButton -= this.MidenoDlgView.UpdataPurchasePanelLoginButton;
            this.MidenoDlgMod.UpdataPurchasePanelSumButton -= this.MidenoDlgView.UpdataPurchasePanelSumButton;
        }
        public override void OnButtonClick(MidenoButtonAction action, object data)
        {
            switch (action)
            {
                case MidenoButtonAction.Confirm:
                    this.MidenoDlgMod.ReceiveLoginReward();

                    break;
                case MidenoButtonAction.Ok:
                    this.MidenoDlgMod.ReceiveSumReward();
                    break;
                default:
                    // Every action other than Confirm and Ok falls through to the base controller.
                    base.OnButtonClick(action, data);
                    break;
            }
        }
    }
}
