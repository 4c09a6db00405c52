/*
 * Parses the activity with id 86 from GlobalCenterData into a singleton list of collect-mission
 * milestones and a maximum goal, and records whether that parse succeeded. Init runs the parse,
 * and each element of the activity's data array becomes one MidenoNewCharacterCollectMissionData.
 * Each of those reads its count, rate, reward and target fields and flags itself if parsing fails.
 * HaveReward returns false until DataReady is true, and after that it polls the IMidenoData list.
 */
using Mideno.Common.UI;
using System;
using System.Collections.Generic;
namespace Mideno.Common.UI
{
    public class NewCharacterCollectMissionData : MidenoSingleton<NewCharacterCollectMissionData>, IMidenoData
    {
        public bool DataReady {
            get {
                return dataReady;
            }
        }

        public bool dataReady = false;

        public bool Bactivity
        {
            get;
            protected set;
        }
        protected string UnlockNewCharacter = "UnlockNewCharacter";

        protected List<IMidenoData> jinkedatas = new List<IMidenoData>();
        public List<IMidenoData> MidenoDatas
        {
            get
            {
                return jinkedatas;
            }
        }

        public MidenoNewCharacterCollectMissionData midenoNewCharData { get; protected set; }

        public int maxGoal { get; set; }

        /// <summary>
        /// Set after the first successful parse and never cleared, so if DataNoReady runs later,
        /// another successful parse cannot set dataReady back to true.
        /// </summary>
        private bool bLoad = false;

        private bool bHaveReward = false;

        public string LoginContext
        {
            get;
            protected set;
        }
        /// <summary>
        /// Every parse appends to this list and nothing here clears it, so callers must clear it
        /// before Init to avoid duplicate milestones.
        /// </summary>
        public List<MidenoNewCharacterCollectMissionData> midenoNewCharacterCollectCusumeData = new List<MidenoNewCharacterCollectMissionData>();
        /// <summary>
        /// Recomputes bHaveReward from MidenoDatas on every call once data is ready.
        /// </summary>
        public bool HaveReward()
        {
            if (!DataReady)
            {
                return false;
            }
            LoadReward();
            return bHaveReward;
        }

        protected void DataNoReady()
        {
            dataReady = false;
        }

        public void Init()
        {
            LoadNewCharCollectMissionData();
        }
        protected void LoadCollectMission()
        {
            if (bLoad)
            {
                return;
            }
            // Only this method sets dataReady to true; it runs once the activity data has parsed
            // successfully.
            dataReady = true;
            bLoad = true;
        }

        //解析活動數據
        public void LoadNewCharCollectMissionData()
        {
            try
            {
                // Any exception in this block, such as a non-numeric MaxGoal or a failing lookup,
                // goes to the catch and marks data as not ready. Milestones added before the
                // failure stay in the list.
                var useActivity = GlobalCenterData.Instance.GetActivity(86);
                
                var data = useActivity.dataJson;
                UnityEngine.Debug.Log(GlobalCenterData.Instance.GetActivity(86).dataJson.ToString());
                
                {
                    maxGoal = int.Parse(data["MaxGoal"].Value);
                    I2.Loc.SimpleJSON.JSONNode info = data["data"];

                    // The node is re-parsed from its text into a JSONNode, and EnsureJsonArray is
                    // applied so that the loop below iterates over array elements.
                    var jinfo = MidenoSimpleJsonUtils.EnsureJsonArray(JSONNode.Parse(info.ToString()));

                    foreach (JSONNode node in jinfo)
                    {
                        MidenoNewCharacterCollectMissionData temp = new MidenoNewCharacterCollectMissionData(node);

                        midenoNewCharacterCollectCusumeData.Add(temp);
                    }
                    LoadCollectMission();
                }
            }
            catch (Exception)
            {
                DataNoReady();
            }
        }

        /// <summary>
        /// Stops at the first entry whose HaveReward is true, and an empty list leaves the result
        /// false.
        /// </summary>
        public void LoadReward()
        {
            bHaveReward = false;
            for (int i = 0; i < jinkedatas.Count; ++i)
            {
                if (jinkedatas[i].HaveReward())
                {
                    bHaveReward = true;
                    break;
                }
            }
        }
    }

    public class MidenoNewCharacterCollectMissionData
    {
        public const string NewCharKey = "sr-c-sck";
        public const string NewCharRewardKey = "sr-c-scak";

        /// <summary>
        /// A bad field does not throw out of the constructor. The int.Parse failure is caught,
        /// logged with the raw node and recorded in BError, and the fields parsed before it keep
        /// their values. Example: target "abc" leaves count, RateToPos and RewardItems set,
        /// TargetGoal at 0 and BError true.
        /// </summary>
        public MidenoNewCharacterCollectMissionData(JSONNode raw)
        {
            BError = false;
            try
            {
                count = int.Parse(raw["count"].Value);
                RateToPos = int.Parse(raw["rate"].Value);
                RewardItems = raw["reward"].Value;
                TargetGoal = int.Parse(raw["target"].Value);
               
            }
            catch
            {
                JKDebug.LogError(raw.ToString() + "MidenoNewCharacterMissionData  ERROR!",true);
                BError = true;
            }
        }


        protected bool BError
        {
            get;
            set;
        }

        public int TargetGoal {
            get;
            set;
        }

        public string RewardItems {
            get;
            set;
        }

        public int RateToPos {
            get;
            set;
        }

        public int count
        {
            get;
            set;
        }

       


        /// <summary>
        /// Returns false only for entries whose construction hit a parse error.
        /// </summary>
        public bool Use()
        {
            if (BError)
                return false;

            return true;
        }
    }
}
