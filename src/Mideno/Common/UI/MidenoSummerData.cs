/*
 * Init calls the four loaders in order. Each one fetches its config from MidenoUsersCenterManage
 * by key and parses it inside a try. A missing config or any throw calls DataNoReady, so one bad
 * config leaves DataReady false while the other loaders' lists stay filled. Items are kept only
 * when their Use() returns true. The pay and consume loaders also set the cashback switches on the
 * shared MidenoInfoData, and only a fully successful load creates the login and mini-game state
 * objects.
 */
using System.Collections.Generic;

namespace Mideno.Common.UI
{
    /// <summary>
    /// Loads the summer sub-activities (login, mini-game play, pay and consume cashback) from the
    /// users center, once. DataReady is true only if all four loads succeed and the activity flag
    /// is on.
    /// </summary>
    public class MidenoSummerData : MidenoSingleton<MidenoSummerData>
    {
        /// <summary>
        /// Login reward tiers, read from the Sum array; they use the same item type as the play
        /// tiers.
        /// </summary>
        public List<MidenoSummerPlayData> SummerLoginList = new List<MidenoSummerPlayData>();
        public List<MidenoSummerPlayData> SummerPlayList = new List<MidenoSummerPlayData>();
        public List<MidenoSummerPayData> SummerPayList = new List<MidenoSummerPayData>();
        /// <summary>
        /// Consume tiers reuse the school-open lottery item type.
        /// </summary>
        public List<MidenoSchoolOpenLotteryData> SummerConsumeList = new List<MidenoSchoolOpenLotteryData>();

        /// <summary>
        /// Set only when the login config parses; it stays null if that config is missing or its
        /// reward or dates throw.
        /// </summary>
        public MidenoLoginData MidenoLoginData { get; protected set; }
        /// <summary>
        /// Created by Init only when all four loads succeed; otherwise it stays null, so readers
        /// must check DataReady first.
        /// </summary>
        public MidenoSummerLoginData MidenoSummerLoginData { get; protected set; }
        public MidenoSummerMiniGameData MidenoSummerMiniGameData { get; protected set; }

        /// <summary>
        /// Read from the login config's Activity flag, default false; it gates DataReady even when
        /// every load succeeds.
        /// </summary>
        public bool BActivity { get; protected set; }
        public string NoticeText { get; protected set; }
        public string LoginContext { get; protected set; }
        public string PlayContext { get; protected set; }
        public string PayContext { get; protected set; }
        public string ConsumeContext { get; protected set; }

        public bool DataReady
        {
            get { return bDataReady && BActivity; }
        }

        /// <summary>
        /// One users-center key per sub-activity; they are protected, so a subclass may set other
        /// keys before Init runs.
        /// </summary>
        protected string LoginKey = "SummerLogin";
        protected string PlayKey = "SummerPlay";
        protected string PayKey = "SummerPay";
        protected string ConsumeKey = "SummerConsume";

        /// <summary>
        /// Set at the end of the first Init, so later calls do nothing, even after a failed load; a
        /// failure is not retried.
        /// </summary>
        private bool bLoad;
        private bool bDataReady;

        public void Init()
        {
            if (bLoad)
            {
                return;
            }
            // Starts true so that each loader can only clear it; any single failure leaves it
            // false.
            bDataReady = true;
            LoadSummerLoginData();
            LoadSummerPlayData();
            LoadSummerPayData();
            LoadSummerConsumeData();
            if (bDataReady)
            {
                MidenoSummerLoginData = new MidenoSummerLoginData();
                MidenoSummerMiniGameData = new MidenoSummerMiniGameData();
                // bDataReady is always true at this point, since this branch requires it.
                MidenoSummerLoginData.LoadLogin(bDataReady);
            }
            // Set even when loading failed, so a second Init neither reloads nor adds duplicate
            // items to the lists.
            bLoad = true;
        }

        protected void DataNoReady()
        {
            bDataReady = false;
        }

        private void LoadSummerLoginData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(LoginKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;
                LoginContext = rawData.Activity_Content;
                // BActivity is set before the rest parses, so it keeps its value even if a later
                // line throws.
                BActivity = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(json, "Activity", false);
                // Throws on an unknown reward type or a date not in yyyyMMdd, which sends control
                // to the catch.
                MidenoLoginData = new MidenoLoginData(json);
                NoticeText = (string)json["Notice"];
                // Sum may be one object or an array; EnsureJsonArray wraps a single object into an
                // array of one.
                foreach (JSONNode itemData in MidenoSimpleJsonUtils.EnsureJsonArray(json["Sum"]))
                {
                    MidenoSummerPlayData data = new MidenoSummerPlayData(itemData);
                    // Items whose Use() is false are dropped and never reach the list.
                    if (data.Use())
                    {
                        SummerLoginList.Add(data);
                    }
                }
            }
            catch
            {
                // Items added before the throw stay in the list, so a failed load can leave a
                // partial list behind.
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
            }
        }

        private void LoadSummerPlayData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(PlayKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;
                PlayContext = rawData.Activity_Content;
                // Play tiers parse like the login ones, but from the Play array.
                foreach (JSONNode itemData in MidenoSimpleJsonUtils.EnsureJsonArray(json["Play"]))
                {
                    MidenoSummerPlayData data = new MidenoSummerPlayData(itemData);
                    if (data.Use())
                    {
                        SummerPlayList.Add(data);
                    }
                }
            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
            }
        }

        /// <summary>
        /// Payments count towards the cashback only while this config's Activity flag is on.
        /// </summary>
        private void LoadSummerPayData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(PayKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;
                PayContext = rawData.Activity_Content;
                // Set before the pay items parse, so the switch stays on even if a later item
                // throws and the data is marked not ready.
                MidenoUsersCenterManage.Instance.MidenoInfoData.MoneyPayPurchase = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(json, "Activity", false);
                foreach (JSONNode itemData in MidenoSimpleJsonUtils.EnsureJsonArray(json["Pay"]))
                {
                    MidenoSummerPayData data = new MidenoSummerPayData(itemData);
                    if (data.Use())
                    {
                        SummerPayList.Add(data);
                    }
                }
            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
            }
        }

        /// <summary>
        /// Coin spending counts towards the cashback only while this config's Activity flag is on.
        /// </summary>
        private void LoadSummerConsumeData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(ConsumeKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;
                ConsumeContext = rawData.Activity_Content;
                // As with pay, this switch is set before the items parse and is not reset when one
                // of them throws.
                MidenoUsersCenterManage.Instance.MidenoInfoData.ConsumeCoinPurchase = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(json, "Activity", false);
                foreach (JSONNode itemData in MidenoSimpleJsonUtils.EnsureJsonArray(json["Consume"]))
                {
                    // Built with the school-open lottery type, whose Use() filters the same way as
                    // the other item types.
                    MidenoSchoolOpenLotteryData data = new MidenoSchoolOpenLotteryData(itemData);
                    if (data.Use())
                    {
                        SummerConsumeList.Add(data);
                    }
                }
            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
            }
        }
    }
}
