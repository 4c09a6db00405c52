/*
 * Wires the mini-game dialog's model to its view and handles its button presses. AddEvent
 * subscribes three view methods to the model's Actions and RemoveEvent takes the same ones off;
 * removal works because delegates made from the same method and target compare equal. A Confirm
 * press opens the mini-game wall while the reward is still waiting and otherwise asks the model to
 * pay out the reward.
 */
using System;
namespace Mideno.Common.UI
{
	public class MidenoDlgSummerMinigameCtl : MidenoDlgCtl<MidenoDlgSummerMinigameView, MidenoDlgSummerMinigameMod>
	{
		protected override void Awake()
		{
			base.Awake();
		}
		protected override void AddEvent()
		{
			this.MidenoDlgMod.UpdataSumLevel += new Action<int>(this.MidenoDlgView.UpdataSumLevel);
			this.MidenoDlgMod.UpdataMiniGameCompleteCount += new Action<int>(this.MidenoDlgView.UpdataMiniGameCompleteCount);
			this.MidenoDlgMod.UpdataPurchasePanelSumButton += new Action<MidenoPurchaseButtonType>(this.MidenoDlgView.UpdataPurchasePanelSumButton);
		}
		protected override void RemoveEvent()
		{
			this.MidenoDlgMod.UpdataSumLevel -= new Action<int>(this.MidenoDlgView.UpdataSumLevel);
			this.MidenoDlgMod.UpdataMiniGameCompleteCount -= new Action<int>(this.MidenoDlgView.UpdataMiniGameCompleteCount);
			this.MidenoDlgMod.UpdataPurchasePanelSumButton -= new Action<MidenoPurchaseButtonType>(this.MidenoDlgView.UpdataPurchasePanelSumButton);
		}
		public void OpenMiniGameWallDlg()
		{
			this.MidenoDlgView.DialogCallBack(MidenoDialogAction.ToO7MiniGameWall, this);
		}
		public override void OnButtonClick(MidenoButtonAction action, object data)
		{
			switch (action)
			{
			case MidenoButtonAction.Confirm:
				// GetButtonType is computed fresh from stored data rather than read from the
				// model's SumPurchase.
				if (this.MidenoDlgMod.GetButtonType() == MidenoPurchaseButtonType.GetWait)
				{
					this.OpenMiniGameWallDlg();
					break;
				}
				this.MidenoDlgMod.ReceiveMiniGameReward();
				break;
			case MidenoButtonAction.Ok:
				break;
			default:
				base.OnButtonClick(action, data);
				break;
			}
		}
	}
}
