/*
 * Holds one coin-rain play entry parsed from a JSON node, with its play count, coin amount and
 * purchase type. A parse exception is logged and sets BError, which makes Use return false.
 */
using UnityEngine;

namespace Mideno.Common.UI
{
    //金币雨每次金额
    public class MidenoSummerPlayData
    {
        public MidenoSummerPlayData(JSONNode rawData)
        {
            BError = false;
            try
            {
                // Count is given a fallback of -1, while Amount's fallback is 0.
                Count = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "Count", -1);
                Amount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "Amount", 0);
                Purchase = MidenoCommonFun.GetPurchaseType(rawData["Purchase"]);
            }
            catch
            {
                JKDebug.LogError(rawData.ToString() + "MidenoSummerPlayData  ERROR!", true);
                BError = true;
            }
        }

        //第几次
        public int Count { get; protected set; }
        //金额
        public int Amount { get; protected set; }
        //购买类型
        public MidenoPurchaseType Purchase { get; protected set; }
        //解析是否出错
        protected bool BError { get; set; }

        /// <summary>
        /// Returns false only when the constructor caught a parse exception.
        /// </summary>
        public bool Use()
        {
            if (BError)
            {
                return false;
            }
            return true;
        }

    }
}
