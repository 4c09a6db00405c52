/*
 * Singleton that loads the national-day activity once from the users center, using the
 * NationalDayLogin key. Init reads the activity text and the Activity and Double flags, pushes the
 * double flag to MidenoInfoData, and parses the config and each dailyLogin entry into
 * MidenoNationalDayLoginData. The parsed days fill midenoNationalDayCusumeData, which
 * setPurchaseTextAndImage reads by index. HaveReward reports whether any child in jinkedatas has a
 * reward, and only once the data is ready.
 */
using System.Collections.Generic;
using Mideno.Common.Net.Json;

namespace Mideno.Common.UI
{    
    public class MidenoNationalDayData :MidenoSingleton<MidenoNationalDayData>,IMidenoData
    {
        /// <summary>
        /// True from the moment a load starts. It is cleared only when parsing throws, and stays
        /// true if the activity data was missing.
        /// </summary>
        public bool DataReady{get { return dataReady; }}
        public bool Bactivity {get; protected set; }
        public List<IMidenoData> MidenoDatas { get { return jinkedatas; } }
        public string LoginContext { get; protected set; }
        public bool DoublePurchase { get; protected set; }
        public bool BActivity { get; protected set; }
        public MidenoNationalDayLoginData MidenoLoginData{get;protected set;}
        //这个key表示有没有拿过数据
        public bool dataReady = false;
        protected string NationalDayKey = "NationalDayLogin";
        protected List<IMidenoData> jinkedatas = new List<IMidenoData>();
        /// <summary>
        /// Daily entries in dailyLogin order; index 0 is the first day.
        /// </summary>
        public List<MidenoNationalDayLoginData> midenoNationalDayCusumeData = new List<MidenoNationalDayLoginData>();

        private bool bHaveReward;
        private bool bLoad;//判断数据是否加载过
        public bool HaveReward()
        {
            // Returns false until a load has marked the data ready. After that it recomputes on
            // every call.
            if (!DataReady)
                return false;
            LoadReward();
            return bHaveReward;
        }
        protected void DataNoReady()
        {
            dataReady = false;
        }
        public void Init()
        {
            LoadNationalDay();
        }
        protected void LoadNationalDay()
        {
            // Guards against a second load, which would append the days to
            // midenoNationalDayCusumeData again.
            if(bLoad)return;
            //数据初始化
            dataReady = true;
            //加载数据
            LoadNationalDayLoginData();
            bLoad=true;
        }
        public void LoadNationalDayLoginData()
        {
            MidenoActivityData midenoActivityData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(NationalDayKey);
            // Without activity data nothing is set, and the list stays empty.
            if (midenoActivityData == null)
                return;
            try
            {
                JSONNode nd = midenoActivityData.Params_Config;
                LoginContext = midenoActivityData.Activity_Content;
                // EnsureJsonArray is applied to dailyLogin before iterating, so the foreach always
                // works over a JSONArray.
                JSONArray jsonDataDay = MidenoSimpleJsonUtils.EnsureJsonArray(nd["dailyLogin"]);
                BActivity = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(nd, "Activity", false);
                DoublePurchase = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(nd, "Double", false);
                // Pushes the Double flag to MidenoInfoData along with storing it here.
                MidenoUsersCenterManage.Instance.MidenoInfoData.SetDoublePurchase(DoublePurchase);
                this.MidenoLoginData = new MidenoNationalDayLoginData(nd);
                
                // Each day is appended. If an exception occurs partway, the days added before it
                // stay in the list.
                foreach (JSONNode day in jsonDataDay)
                {
                    MidenoNationalDayLoginData midenoLoginData = new MidenoNationalDayLoginData(day);
                    midenoNationalDayCusumeData.Add(midenoLoginData);
                }
            }
            catch
            {
                JKDebug.LogError(midenoActivityData.Activity_Name + midenoActivityData.Activity_Content + "ERROR!", true);
                DataNoReady();
            }
        }
        public void LoadReward()
        {
            // Reset first so that an empty jinkedatas gives false. The loop returns at the first
            // child that reports a reward.
            bHaveReward = false;
            foreach (IMidenoData jk in jinkedatas)
            {
                if (jk.HaveReward())
                {
                    bHaveReward = true;
                    return;
                }
            }
            
        }
    }

}
