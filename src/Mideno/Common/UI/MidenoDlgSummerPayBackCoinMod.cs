/*
 * Works out which spending tier of the summer pay-back reward the player is on and whether it can
 * be claimed. StartInit reads the stored spent amount, publishes it and calls
 * PurchasePanelPurchase. That method walks SummerPayList in order and leaves summerPayData on the
 * tier that decides the button. ReceivePayReward pays that tier, marks it claimed by its Money
 * value and reruns StartInit so the next tier is shown.
 */
using System;
using System.Collections.Generic;
namespace Mideno.Common.UI
{
	public class MidenoDlgSummerPayBackCoinMod : MidenoDlgMod
	{
		public Action<double> UpdataPayMoney;
		public Action<MidenoPurchaseButtonType> UpdataPurchasePanelPayMoneyButton;
		public Action<MidenoPurchaseType, int> UpdataPurchasePanelPurchase;
		protected double payMoney;
		public MidenoPurchaseButtonType payMoneyPurchase;
		private int moneyLevel;
		/// <summary>
		/// Tier chosen by the last PurchasePanelPurchase call; ReceivePayReward pays this tier, so
		/// StartInit must have run first.
		/// </summary>
		private MidenoSummerPayData summerPayData;
		public double PayMoney
		{
			get
			{
				return this.payMoney;
			}
			set
			{
				this.payMoney = value;
				if (this.UpdataPayMoney != null)
				{
					this.UpdataPayMoney(this.payMoney);
				}
			}
		}
		public MidenoPurchaseButtonType PayMoneyPurchase
		{
			get
			{
				return this.payMoneyPurchase;
			}
			set
			{
				this.payMoneyPurchase = value;
				if (this.UpdataPurchasePanelPayMoneyButton != null)
				{
					this.UpdataPurchasePanelPayMoneyButton(this.payMoneyPurchase);
				}
			}
		}
		public void ReceivePayReward()
		{
			if (this.payMoneyPurchase == MidenoPurchaseButtonType.Get)
			{
				MidenoSingleton<MidenoPluginManage>.Instance.Purchase(this.summerPayData.Purchase, this.summerPayData.Amount);
				MidenoSummerPayData.setPayAwardStatus(this.summerPayData.Money, 1);
				this.StartInit();
			}
		}
		public override void StartInit()
		{
			this.PayMoney = MidenoSummerPayData.getPayData();
			this.PurchasePanelPurchase(this.PayMoney);
		}
		/// <summary>
		/// Stops at the first reached tier that is not yet claimed (Get) or at the first tier not
		/// reached (GetWait), passing over tiers that are both reached and claimed. With tiers at
		/// 6, 30 and 98, 40 spent and tier 6 claimed, the loop stops at 30 with Get; once 30 is
		/// claimed it stops at 98 with GetWait. If every tier is reached and claimed, the last one
		/// is shown as IsGet.
		/// </summary>
		protected void PurchasePanelPurchase(double price)
		{
			List<MidenoSummerPayData> summerPayList = MidenoSingleton<MidenoSummerData>.Instance.SummerPayList;
			for (int i = 0; i < summerPayList.Count; i++)
			{
				this.summerPayData = summerPayList[i];
				if (price >= (double)summerPayList[i].Money)
				{
					this.moneyLevel = summerPayList[i].Money;
					if (MidenoSummerPayData.getPayAwardStatus(this.moneyLevel) == 0)
					{
						this.PayMoneyPurchase = MidenoPurchaseButtonType.Get;
						break;
					}
					if (MidenoSummerPayData.getPayAwardStatus(this.moneyLevel) == 1 && i == summerPayList.Count - 1)
					{
						this.PayMoneyPurchase = MidenoPurchaseButtonType.IsGet;
					}
				}
				else
				{
					this.PayMoneyPurchase = MidenoPurchaseButtonType.GetWait;
					break;
				}
			}
			// The panel shows the reward of the tier where the walk stopped.
			if (this.UpdataPurchasePanelPurchase != null)
			{
				this.UpdataPurchasePanelPurchase(this.summerPayData.Purchase, this.summerPayData.Amount);
			}
		}
	}
}
