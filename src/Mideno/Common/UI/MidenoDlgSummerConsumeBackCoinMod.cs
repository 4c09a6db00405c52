/*
 * Model for the spend-back coin dialog. It reads the stored total spend and walks the configured
 * spend tiers to find the first tier that is unclaimed or not yet reached. The result is exposed
 * through properties whose setters raise view events. StartInit must run before a claim, because
 * ReceiveLoginReward grants whatever tier the last walk left in summerConsumeData.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoDlgSummerConsumeBackCoinMod : MidenoDlgMod
    {
        protected double consumeMoney = 0;
        public System.Action<double> UpdataConsumeMoney;
        public double ConsumeMoney
        {
            get { return consumeMoney; }
            // The setter raises UpdataConsumeMoney on every assignment, even when the value is
            // unchanged.
            set
            {
                consumeMoney = value;
                if (UpdataConsumeMoney != null)
                {
                    UpdataConsumeMoney(consumeMoney);
                }
            }
        }

        protected MidenoPurchaseButtonType consumeMoneyPurchase = MidenoPurchaseButtonType.Hide;
        public System.Action<MidenoPurchaseButtonType> UpdataPurchasePanelConsumeMoneyButton;
        public MidenoPurchaseButtonType ConsumeMoneyPurchase
        {
            get { return consumeMoneyPurchase; }
            set
            {
                // As with ConsumeMoney, the event fires on every set, so recomputing the same
                // state still refreshes the button.
                consumeMoneyPurchase = value;
                if (UpdataPurchasePanelConsumeMoneyButton != null)
                {
                    UpdataPurchasePanelConsumeMoneyButton(consumeMoneyPurchase);
                }
            }
        }

        public System.Action<MidenoPurchaseType, int> UpdataPurchasePanelPurchase;

        public void ReceiveLoginReward()
        {
            // A claim goes through only in the Get state, which is set when a reached tier is
            // still unclaimed; in any other state this method does nothing.
            if (ConsumeMoneyPurchase == MidenoPurchaseButtonType.Get)
            {
                MidenoSingleton<MidenoPluginManage>.Instance.Purchase(summerConsumeData.Purchase, summerConsumeData.Amount);

                // Marks the tier as claimed under its PayAmount. StartInit then reruns the walk,
                // so the button moves on to the next tier.
                MidenoSchoolOpenLotteryData.setConsumeAwardStatus(summerConsumeData.PayAmount, 1);
                StartInit();
            }

        }
        public override void StartInit()
        {
            ConsumeMoney = MidenoSchoolOpenLotteryData.getConsumeData();
            PurchasePanelPurchase(ConsumeMoney);
        }
        /// <summary>
        /// Holds the PayAmount of the tier currently being checked and is used only inside the
        /// walk.
        /// </summary>
        private int moneyLevel;

        MidenoSchoolOpenLotteryData summerConsumeData;
        /// <summary>
        /// The walk follows list order and stops at the first tier that is unclaimed or out of
        /// reach. Example with tiers 100, 300 and 500 and a price of 350: if 100 is claimed (status
        /// 1) the walk goes on, and an unclaimed 300 gives Get and stops there. If 300 is also
        /// claimed, 500 is above 350, so the state becomes GetWait with 500 as the shown tier.
        /// IsGet is set only when the last tier is both reached and claimed.
        /// </summary>
        protected void PurchasePanelPurchase(double price)
        {
            List<MidenoSchoolOpenLotteryData> SummerConsumeList = MidenoSingleton<MidenoSummerData>.Instance.SummerConsumeList;
            for (int i = 0; i < SummerConsumeList.Count; i++)
            {
                summerConsumeData = SummerConsumeList[i];

                if (price >= SummerConsumeList[i].PayAmount)
                {
                    moneyLevel = SummerConsumeList[i].PayAmount;

                    if (MidenoSchoolOpenLotteryData.getConsumeAwardStatus(moneyLevel) == 0)
                    {
                        ConsumeMoneyPurchase = MidenoPurchaseButtonType.Get;
                        break;
                    }
                    else if (MidenoSchoolOpenLotteryData.getConsumeAwardStatus(moneyLevel) == 1 && i == SummerConsumeList.Count - 1)
                    {
                        ConsumeMoneyPurchase = MidenoPurchaseButtonType.IsGet;
                    }
                }
                else
                {
                    ConsumeMoneyPurchase = MidenoPurchaseButtonType.GetWait;
                    break;
                }
            }
            // summerConsumeData is the tier the loop ended on, either the tier where it stopped or
            // the last tier when it ran through. That tier's reward is what the panel shows.
            if (UpdataPurchasePanelPurchase != null)
            {
                UpdataPurchasePanelPurchase(summerConsumeData.Purchase, summerConsumeData.Amount);

            }

        }
    }
}
