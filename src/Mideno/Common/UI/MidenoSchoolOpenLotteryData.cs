/*
 * One record type serves two roles. It is a lottery prize entry (type, chance, minimum and maximum
 * amount) and also a spend-back tier (pay threshold, pay and reward purchase types, reward
 * amount), read from JSON with per-field defaults. Static helpers keep the running total of coins
 * spent and a per-tier claimed status in user prefs. The spend-back model reads both to choose the
 * tier to show.
 */
using Mideno.Common.UI;
using System;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoSchoolOpenLotteryData
    {
        public const string SumConsumeKey = "sr-c-sck";
        public const string SumConsumeAwardKey = "sr-c-scak";
        public MidenoSchoolOpenLotteryData(JSONNode rawData)
        {
            // Fields read before an exception keep their values and later fields keep their
            // defaults, while BError makes Use return false.
            BError = false;
            try
            {
                this.PayAmount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "PayAmount", 0);
                type = MidenoCommonFun.GetPurchaseType((string)rawData["Type"]);
                chance = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridFloat(rawData, "Chance", 0);
                // MiniAmount and MaxAmount default to 50 when absent, while PayAmount, chance and
                // Amount default to 0.
                MiniAmount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "MiniAmount", 50);
                MaxAmount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "MaxAmount", 50);
                this.PayPurchase = MidenoCommonFun.GetPurchaseType((string)rawData["PayPurchase"]);
                this.Amount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "Amount", 0);
                this.Purchase = MidenoCommonFun.GetPurchaseType((string)rawData["Purchase"]);
            }
            catch
            {
                JKDebug.LogError(rawData.ToString() + "MidenoSummerConsumeData  ERROR!", true);
                BError = true;
                return;
            }
        }

        public int PayAmount { get; protected set; }
        public MidenoPurchaseType PayPurchase { get; protected set; }
        public int Amount { get; protected set; }
        public MidenoPurchaseType Purchase { get; protected set; }
        protected bool BError { get; set; }

        /// <summary>
        /// 扭蛋机奖励类型
        /// </summary>
        /// <value>The type.</value>
        public MidenoPurchaseType type { set; get; }
        /// <summary>
        /// 扭蛋机奖励概率
        /// </summary>
        /// <value>The chance.</value>
        public float chance { set; get; }
        /// <summary>
        /// 扭蛋机最小奖励格子数
        /// </summary>
        /// <value>The mini amount.</value>
        public int MiniAmount { set; get; }
        /// <summary>
        /// 扭蛋机最大奖励格子
        /// </summary>
        /// <value>The max amount.</value>
        public int MaxAmount { set; get; }


        /// <summary>
        /// 是否使用
        /// </summary>
        public bool Use()
        {
            if (BError)
                return false;
            return true;
        }
        /// <summary>
        /// 得到累计消费金额
        /// </summary>
        /// <returns></returns>
        public static double getConsumeData()
        {


            // Returns 0 until setConsumeData has recorded any spend.
            return MidenoUserPrefs.GetDouble(SumConsumeKey, 0);

        }
        /// <summary>
        /// 记录累计消费金额
        /// </summary>
        public static void setConsumeData(int newprice, int oldBanance)
        {
            // Only a drop in balance counts as spend, and an equal or higher new balance adds
            // nothing. For example, an old balance of 500 and a new balance of 320 add 180 to the
            // stored total.
            if (newprice >= oldBanance)
            {
                return;
            }
            int differenceBalance = oldBanance - newprice;
            // The drop is added only while the ConsumeCoinPurchase flag is set in the user info;
            // otherwise it is ignored.
            if (MidenoUsersCenterManage.Instance.MidenoInfoData.ConsumeCoinPurchase)
            {
                double sumConsume = MidenoUserPrefs.GetDouble(SumConsumeKey, 0);
                MidenoUserPrefs.SetDouble(SumConsumeKey, sumConsume + differenceBalance);
            }
        }
        /// <summary>
        /// 得到消费累计奖励状态
        /// </summary>
        public static int getConsumeAwardStatus(int moneykey)
        {
            // Status is stored per tier by appending the tier's PayAmount to the key, so tier 300
            // uses the key followed by 300. The default 0 means not yet claimed, and the
            // spend-back model writes 1 on a claim.
            return MidenoUserPrefs.GetInt(SumConsumeAwardKey + moneykey.ToString(), 0);

        }
        public static void setConsumeAwardStatus(int moneykey, int value)
        {
            MidenoUserPrefs.SetInt(SumConsumeAwardKey + moneykey.ToString(), value);

        }
    }
}
