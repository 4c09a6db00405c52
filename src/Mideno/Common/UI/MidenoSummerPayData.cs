/*
 * Holds one top-up reward tier parsed from a JSON node, with its money threshold, coin amount,
 * purchase type and item id. If parsing throws, the error is logged and BError is set, and Use
 * then reports false. The static helpers persist the running top-up total and each tier's claim
 * status in MidenoUserPrefs under the two key constants.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    //金币雨充值金额
    public class MidenoSummerPayData
    {
        /// <summary>
        /// SumPayKey stores the running total. SumPayAwardKey is a prefix that has the tier value
        /// appended, giving one claim-status entry per tier.
        /// </summary>
        public const string SumPayKey = "sr-p-spk";
        public const string SumPayAwardKey = "sr-p-spak";

        public MidenoSummerPayData(JSONNode rawData)
        {
            BError = false;
            try
            {
                Money = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "Money", 0);
                Purchase = MidenoCommonFun.GetPurchaseType(rawData["Purchase"]);
                Amount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "Amount", 0);
                ItemId = rawData["ItemId"];
            }
            catch
            {
                // The exception is swallowed here. Properties assigned before the throwing line
                // keep their parsed values, and the rest stay at their defaults.
                JKDebug.LogError(rawData.ToString() + "MidenoSummerPayData  ERROR!", true);
                BError = true;
            }
        }

        //充值金额
        public int Money { get; protected set; }
        //金币数量
        public int Amount { get; protected set; }
        //购买类型
        public MidenoPurchaseType Purchase { get; protected set; }
        //商品id
        public string ItemId { get; protected set; }
        //解析是否出错
        protected bool BError { get; set; }
        //使用与否
        public bool Use()
        {
            if (BError)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取当前充值的总金额
        /// </summary>
        static public double getPayData()
        {
            // Returns 0 until setPayData has stored a total.
            return MidenoUserPrefs.GetDouble(SumPayKey, 0);
        }

        /// <summary>
        /// 设置当前充值的总金额
        /// </summary>
        /// <param name="price">本次充值金额</param>
        static public void setPayData(double price)
        {
            // A purchase is added to the total only when MoneyPayPurchase is set. Otherwise the
            // call leaves the stored value unchanged.
            if (MidenoUsersCenterManage.Instance.MidenoInfoData.MoneyPayPurchase)
            {
                double _price = getPayData();
                // The new amount is added to the stored one, so a stored 30 plus a price of 6
                // saves 36.
                MidenoUserPrefs.SetDouble(SumPayKey, _price + price);
            }
        }

        /// <summary>
        /// 获取充值领取状态
        /// </summary>
        /// <param name="moneykey">充值档位</param>
        static public int getPayAwardStatus(int moneykey)
        {
            // The key is the prefix with the tier number appended, so moneykey 30 reads
            // "sr-p-spak30", and a tier that was never written reads 0.
            return MidenoUserPrefs.GetInt(SumPayAwardKey + moneykey.ToString(), 0);
        }

        /// <summary>
        /// 设置充值领取状态
        /// </summary>
        /// <param name="moneykey">充值档位</param>
        /// <param name="value">领取状态</param>
        static public void setPayAwardStatus(int moneykey,int value)
        {
            // Writes to the same per-tier key that getPayAwardStatus reads.
            MidenoUserPrefs.SetInt(SumPayAwardKey + moneykey.ToString(), value);
        }
    }
}
