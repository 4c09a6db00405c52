/*
 * Singleton holding the school-open activity configuration. Init runs once and loads five activity
 * configs (login, answer, lottery, course and double coin) from the user center by key. Any loader
 * that finds no config or hits an exception clears the ready flag. Only when all five succeed are
 * the login and answer sub-data created, and the login data is the one item HaveReward scans.
 * DataReady also needs the Activity switch, which the login and lottery configs both write. The
 * parsed answer entries feed a cached random pick of up to five questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mideno.Common.UI
{
    public class MidenoSchoolOpenData : MidenoSingleton<MidenoSchoolOpenData>, IMidenoData
    {
        /// <summary>
        /// Returns the live list rather than a copy, so callers see the item that
        /// InitSchoolOpenData adds.
        /// </summary>
        public System.Collections.Generic.List<IMidenoData> MidenoDatas
        {
            get { return midenoDatas; }
        }



        public List<MidenoSchoolOpenAnswerData> SchoolOpenAnswerList
        {
            // Picks 5 distinct questions at random once and then caches them in temps. If fewer
            // than 5 distinct questions were loaded, all of them are taken.
            get
            {
                if (temps.Count >= 5)
                {
                    return temps;
                }
                // Counting distinct entries bounds the loop, so a source with duplicates or fewer
                // than five questions cannot make it spin forever. Once temps holds five, later
                // calls return the same picks until temps is cleared.
                int available = MidenoSchoolOpenAnswerList.Distinct().Count();
                while (temps.Count < 5 && temps.Count < available)
                {
                    // Draws with replacement and retries on a repeat, so the number of draws
                    // varies. An empty source gives an available count of 0, and the loop never
                    // runs.
                    int rand = UnityEngine.Random.Range(0, MidenoSchoolOpenAnswerList.Count);
                    if (!temps.Contains(MidenoSchoolOpenAnswerList[rand]))
                    {
                        temps.Add(MidenoSchoolOpenAnswerList[rand]);
                    }
                }
                return temps;
            }
        }


        /// <summary>
        /// 是否激活
        /// </summary>
        public bool BActivity { get; protected set; }
        /// <summary>
        /// 每日登陆礼包数据
        /// </summary>
        /// <value>The mideno login.</value>
        public MidenoLoginData MidenoLoginData { get; protected set; }
        /// <summary>
        /// 抽奖数据
        /// </summary>
        public MidenoSchoolOpenLotteryData MidenoLotteryData { get; protected set; }
        /// <summary>
        /// 课程数据
        /// </summary>
        public MidenoSchoolOpenCourseData MidenoCourseData { get; protected set; }
        /// <summary>
        /// 双倍金币数据
        /// </summary>
        public MidenoSchoolOpenDoubleCoinData MidenoDoubleCoinData { get; protected set; }
        /// <summary>
        /// 显示文字通知
        /// </summary>
        public string NoticeText { get; protected set; }
        /// <summary>
        /// Read from the lottery config's CDTime field.
        /// </summary>
        public int CDTime { get; set; }

        /// <summary>
        /// Read from the lottery config's LotteryCount field.
        /// </summary>
        public int LotteryCount { get; set; }


        /// <summary>
        /// Stamped with local time by both the login and lottery loaders, so it records when a
        /// config was last loaded.
        /// </summary>
        public System.DateTime NowDay { get; protected set; }


        #region 每日登陆

        /// <summary>
        /// 每日登陆数据
        /// </summary>
        /// <value>The mideno login.</value>
        public MidenoSchoolOpenLoginData MidenoSchoolOpenLoginData { get; set; }

        #endregion

        #region 答题活动
        /// <summary>
        /// 答题数据
        /// </summary>
        public MidenoDlgSchoolOpenAnswerData MidenoDlgSchoolOpenAnswerData { get; set; }

        #endregion
        /// <summary>
        /// Reads are clamped to 0..4 while the raw value is stored unclamped; for example, setting
        /// 7 reads back 4 and setting -2 reads back 0.
        /// </summary>
        public int Index
        {
            get
            {
                if (index < 0)
                {
                    return 0;
                }
                if (index > 4)
                {
                    return 4;
                }
                return index;
            }

            set
            {
                index = value;
            }


        }

        private int index;
        public string LoginContext { get; protected set; }
        public string AnswerContext { get; protected set; }
        public string LotteryContext { get; protected set; }
        public string CourseContext { get; protected set; }
        public string DoubleCoinContext { get; protected set; }
        /// <summary>
        /// True only when every loader succeeded and the Activity switch is on. The lottery loader
        /// runs after the login loader, so once it reaches its own Activity read, that value
        /// replaces the login one.
        /// </summary>
        public bool DataReady
        {
            get { return bDataReady && BActivity; }
        }
        /// <summary>
        /// 判断登录是否有奖励
        /// </summary>
        /// <returns><c>true</c>, if have reward was hased, <c>false</c> otherwise.</returns>
        public bool HaveReward()
        {
            // Scans the sub-data again on every call instead of caching the answer.
            if (!DataReady)
            {
                return false;
            }
            LoadReward();
            return bHaveReward;
        }
        /// <summary>
        /// Stops at the first sub-data that reports a reward. Only the login data is ever added to
        /// midenoDatas.
        /// </summary>
        public void LoadReward()
        {
            // Resets first, so a true left from an earlier scan cannot survive when no sub-data
            // has a reward now.
            bHaveReward = false;
            for (int i = 0; i < midenoDatas.Count; i++)
            {
                if (midenoDatas[i].HaveReward())
                {
                    bHaveReward = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Set at the end of the first LoadSchoolOpen whatever the outcome, so later Init calls do
        /// not load again even after a failure.
        /// </summary>
        private bool bLoad;
        /// <summary>
        /// Starts true on each load and is cleared by DataNoReady from any loader.
        /// </summary>
        private bool bDataReady;
        private bool bHaveReward;
        protected System.Collections.Generic.List<IMidenoData> midenoDatas
            = new System.Collections.Generic.List<IMidenoData>();

        /// <summary>
        /// Holds only the answer entries whose Use() returned true.
        /// </summary>
        protected System.Collections.Generic.List<MidenoSchoolOpenAnswerData> MidenoSchoolOpenAnswerList
                    = new System.Collections.Generic.List<MidenoSchoolOpenAnswerData>();

        public System.Collections.Generic.List<MidenoSchoolOpenLotteryData> midenoSchoolOpenCusumeData
                    = new System.Collections.Generic.List<MidenoSchoolOpenLotteryData>();
        /// <summary>
        /// Cache behind SchoolOpenAnswerList. It is public, so clearing it from outside forces a
        /// fresh pick on the next read.
        /// </summary>
        public List<MidenoSchoolOpenAnswerData> temps = new List<MidenoSchoolOpenAnswerData>();
        /// <summary>
        /// Keys passed to GetMidenoActivityData, one for each of the five configs.
        /// </summary>
        protected string LoginKey = "SchoolOpenLogin";
        protected string AnswerKey = "SchoolOpenAnswer";
        protected string LotteryKey = "SchoolOpenLottery";
        protected string CourseKey = "SchoolOpenCourse";
        protected string DoubleCoinKey = "SchoolOpenDoubleCoin";
        public UnityEngine.GameObject answerDlgGO = null;
        public int positiveAnswer = 0;
        public bool gotTrencherCapAlready = false;
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init()
        {
            LoadSchoolOpen();
        }
        protected void LoadSchoolOpen()
        {
            // This guard makes every call after the first a no-op.
            if (bLoad)
            {
                return;
            }

            // Each loader below may clear bDataReady. The later loaders still run after an earlier
            // one fails, so their fields may be partly filled.
            bDataReady = true;
            LoadSchoolOpenLoginData();
            LoadSchoolOpenAnswerData();
            LoadSchoolOpenLotteryData();
            LoadSchoolOpenCourseData();
            LoadSchoolOpenDoubleCoinData();
            // Sub-data objects are created only when all five loads succeeded.
            InitSchoolOpenData(bDataReady);


            bLoad = true;
        }
        protected void InitSchoolOpenData(bool bInit)
        {
            if (!bInit)
                return;
            MidenoSchoolOpenLoginData = new MidenoSchoolOpenLoginData();

            MidenoDlgSchoolOpenAnswerData = new MidenoDlgSchoolOpenAnswerData();
            midenoDatas.Add(MidenoSchoolOpenLoginData);

            // LoadLogin receives bDataReady, which is always true here because the method returns
            // early otherwise.
            MidenoSchoolOpenLoginData.LoadLogin(bDataReady);
        }
        /// <summary>
        /// Called by any loader on a missing config or an exception. Only the start of
        /// LoadSchoolOpen sets the flag back to true.
        /// </summary>
        protected void DataNoReady()
        {
            bDataReady = false;
        }
        /// <summary>
        /// 加载每日登陆数据
        /// </summary>
        private void LoadSchoolOpenLoginData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(LoginKey);
            // A missing config for this key makes the whole activity not ready.
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;

                LoginContext = rawData.Activity_Content;

                // A later successful Activity read in the lottery loader replaces this value.
                BActivity = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(json, "Activity", false);
                MidenoLoginData = new MidenoLoginData(json);
                NoticeText = (string)json["Notice"];
                NowDay = System.DateTime.Now;
            }
            catch
            {
                // The exception itself is discarded; only the activity name and content are
                // logged.
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
                return;
            }
        }

        /// <summary>
        /// 加载答题数据
        /// </summary>
        private void LoadSchoolOpenAnswerData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(AnswerKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;

                AnswerContext = rawData.Activity_Content;
                var arrayData = MidenoSimpleJsonUtils.EnsureJsonArray(json["Answer"]);
                // A missing Answer array counts as a failed load rather than as zero questions.
                if (arrayData == null)
                {
                    DataNoReady();
                    return;
                }
                foreach (JSONNode itemData in arrayData)
                {
                    MidenoSchoolOpenAnswerData answerData = new MidenoSchoolOpenAnswerData(itemData);
                    // Entries that fail to parse are dropped. If all of them fail, the list stays
                    // empty and SchoolOpenAnswerList returns no questions.
                    if (answerData.Use())
                    {
                        MidenoSchoolOpenAnswerList.Add(answerData);
                    }
                }

            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
                return;
            }
        }
        /// <summary>
        /// 加载抽奖数据
        /// </summary>
        private void LoadSchoolOpenLotteryData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(LotteryKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;

                LotteryContext = rawData.Activity_Content;

                var arrayData = MidenoSimpleJsonUtils.EnsureJsonArray(json["Reward"]);
                BActivity = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(json, "Activity", false);
                // The whole config node is also parsed as one lottery entry, so the config's
                // top-level fields fill MidenoLotteryData.
                MidenoLotteryData = new MidenoSchoolOpenLotteryData(json);


                // A null Reward array makes this foreach throw, and the catch below turns that
                // into a not-ready state.
                foreach (JSONNode itemData in arrayData)
                {
                    // Each entry is added whether or not its Use() reports a parse failure.
                    MidenoSchoolOpenLotteryData Data = new MidenoSchoolOpenLotteryData(itemData);
                    midenoSchoolOpenCusumeData.Add(Data);
                }
                // These are read after the Reward entries, so an exception in that loop leaves
                // LotteryCount and CDTime unchanged.
                LotteryCount = json["LotteryCount"].AsInt;
                CDTime = json["CDTime"].AsInt;
                NowDay = System.DateTime.Now;

            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
                return;
            }
        }
        private void LoadSchoolOpenCourseData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(CourseKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;

                CourseContext = rawData.Activity_Content;
                // The course constructor catches its own parse errors, so a bad course config
                // still passes here; only the object's Use() shows the failure.
                MidenoCourseData = new MidenoSchoolOpenCourseData(json);


            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
                return;
            }
        }

        private void LoadSchoolOpenDoubleCoinData()
        {
            MidenoActivityData rawData = MidenoUsersCenterManage.Instance.GetMidenoActivityData(DoubleCoinKey);
            if (rawData == null)
            {
                DataNoReady();
                return;
            }
            try
            {
                JSONNode json = rawData.Params_Config;

                DoubleCoinContext = rawData.Activity_Content;
                // Constructing this object also pushes its Activity flag into the user info data.
                // Its constructor catches its own errors, so this catch rarely sees them.
                MidenoDoubleCoinData = new MidenoSchoolOpenDoubleCoinData(json);

            }
            catch
            {
                JKDebug.LogError(rawData.Activity_Name + rawData.Activity_Content + "ERROR!", true);
                DataNoReady();
                return;
            }
        }
    }
}
