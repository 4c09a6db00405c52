using System;
using System.Globalization;

namespace Mideno.Common.UI
{
    /// <summary>
    /// The daily login reward of an activity and the days it runs, read from the login config;
    /// dates are yyyyMMdd and a bad config throws, which the loader catches.
    /// </summary>
    public class MidenoLoginData
    {
        public MidenoLoginData(JSONNode rawData)
        {
            RewardType = MidenoCommonFun.GetPurchaseType((string)rawData["RewardType"]);
            RewardValue = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "RewardValue", 0);
            BeginDay = DateTime.ParseExact((string)rawData["BeginDay"], "yyyyMMdd", CultureInfo.InvariantCulture);
            // The end day is inclusive, so it runs to the end of that date.
            EndDay = DateTime.ParseExact((string)rawData["EndDay"], "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1).AddTicks(-1);
        }

        public MidenoPurchaseType RewardType { get; protected set; }
        public int RewardValue { get; protected set; }
        public DateTime BeginDay { get; protected set; }
        public DateTime EndDay { get; protected set; }
    }
}
