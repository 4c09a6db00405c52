/*
 * Controls the summer pay-back dialog, linking three model Actions to the view and reloading the
 * model each time the dialog opens. OnShow calls StartInit after the base show, so the spent total
 * and the next reward are re-read on every show. A Confirm press claims the reward when the model
 * is in Get, passes ToO7Purchase to the view's DialogCallBack when it is in GetWait, and does
 * nothing in any other state.
 */
using System;
namespace Mideno.Common.UI
{
	public class MidenoDlgSummerPayBackCoinCtl : MidenoDlgCtl<MidenoDlgSummerPayBackCoinView, MidenoDlgSummerPayBackCoinMod>
	{
		protected override void Awake()
		{
			base.Awake();
		}
		protected override void AddEvent()
		{
			this.MidenoDlgMod.UpdataPayMoney += new Action<double>(this.MidenoDlgView.UpdataPayMoney);
			this.MidenoDlgMod.UpdataPurchasePanelPayMoneyButton += new Action<MidenoPurchaseButtonType>(this.MidenoDlgView.UpdataPurchasePanelPayMoneyButton);
			this.MidenoDlgMod.UpdataPurchasePanelPurchase += new Action<MidenoPurchaseType, int>(this.MidenoDlgView.UpdataPurchasePanelPurchase);
		}
		protected override void RemoveEvent()
		{
			this.MidenoDlgMod.UpdataPayMoney -= new Action<double>(this.MidenoDlgView.UpdataPayMoney);
			this.MidenoDlgMod.UpdataPurchasePanelPayMoneyButton -= new Action<MidenoPurchaseButtonType>(this.MidenoDlgView.UpdataPurchasePanelPayMoneyButton);
			this.MidenoDlgMod.UpdataPurchasePanelPurchase -= new Action<MidenoPurchaseType, int>(this.MidenoDlgView.UpdataPurchasePanelPurchase);
		}
		public override void OnButtonClick(MidenoButtonAction action, object data)
		{
			switch (action)
			{
			case MidenoButtonAction.Confirm:
				// Reads the public field directly, which holds the same value as PayMoneyPurchase.
				if (this.MidenoDlgMod.payMoneyPurchase == MidenoPurchaseButtonType.Get)
				{
					this.MidenoDlgMod.ReceivePayReward();
				}
				else if (this.MidenoDlgMod.payMoneyPurchase == MidenoPurchaseButtonType.GetWait)
				{
					this.MidenoDlgView.DialogCallBack(MidenoDialogAction.ToO7Purchase, this);
				}
				break;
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
			this.MidenoDlgMod.StartInit();
		}
	}
}
