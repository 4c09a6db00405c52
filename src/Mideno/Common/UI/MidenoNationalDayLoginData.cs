/*
 * Parses one national-day reward entry, either the reward type or a count, from a JSON node. A
 * parse failure is recorded instead of thrown. Use then reports whether the entry parsed without
 * error.
 */
using Mideno.Common.Net.Json;

namespace Mideno.Common.UI{
    public class MidenoNationalDayLoginData
    {
        /// <summary>
        /// 金钱/钻石/食物药水/最大药水/火箭
        /// </summary>
        public MidenoPurchaseType type { get; protected set; }
        /// <summary>
        /// 解析是否错误
        /// </summary>
        protected bool BError { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// GetPurchaseType gets the reward field as a string. If the type lookup or the count read
        /// throws, BError is set and the properties keep their defaults.
        /// </summary>
        public MidenoNationalDayLoginData(JSONNode raw)
        {
            BError = false;
            try
            {
                type = MidenoCommonFun.GetPurchaseType((string)raw["reward"]);
                count = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(raw, "count", 0);
            }
            catch
            {
                JKDebug.LogError(raw.ToString() + "MidenoNationalDayData  ERROR!", true);
                BError = true;
            }
        }

        /// <summary>
        /// Storage key constants; they are not read in this class.
        /// </summary>
        public const string NationalDayKey = "sr-c-sck";         //item key
        public const string NationalDayRewardKey = "sr-c-scak";  //奖励key

        public bool Use()
        {
            // True only when the constructor parsed without an exception.
            if(BError) {return false; }
            return true;
        }
    }
    

}
