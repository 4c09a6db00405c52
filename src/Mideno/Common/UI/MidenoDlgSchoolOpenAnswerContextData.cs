/*
 * Keeps a daily mini-game progress record in MidenoUserPrefs: the set of played game IDs, a
 * received-reward count and the day of the last reset. GetSumLevel maps the received count onto
 * MidenoSummerData.SummerPlayList, and the GetCurrentPurchase* methods read that entry. Every
 * GetSumLevel call first runs CheckAndResetSetData, so the first lookup of a run clears stale
 * progress from an earlier day before anything is computed.
 */
using System.Collections.Generic;
using System;

using UnityEngine;


namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerContextData : MidenoData {

        /// <summary>
        /// Storage keys in MidenoUserPrefs. PlayedMiniGameCountKey is not read in this class; the
        /// played count is derived from the ID collection instead.
        /// </summary>
        protected string AlreadyReceiveCountKey = "sr-m-prk";
        protected string PlayedMiniGameCountKey = "sr-m-pmc";
        protected string MiniGameDayKey = "sr-m-mnd";
        protected string MiniGameIDCollectKey = "sr-m-mic";

        /// <summary>
        /// Static, so it is shared by every instance and the daily reset check runs at most once
        /// per run of the app.
        /// </summary>
        private static bool isCheck = false;

        public MidenoDlgSchoolOpenAnswerContextData() {
            
        }
        

        /// <summary>
        /// Reads the stored list, appends the ID only if it is absent and writes the list back.
        /// Adding the same ID twice leaves the count unchanged.
        /// </summary>
        public void AddMiniGameID(string id) {
            var ids = MidenoUserPrefs.GetCollectionAsList(MiniGameIDCollectKey, new List<string>());
            if (!ids.Contains(id)) {
                ids.Add(id);
                MidenoUserPrefs.SetCollection(MiniGameIDCollectKey, ids);
            }
        }

        public bool IsReceiveAble() {
            // Compares distinct played IDs with the Count of the entry chosen by GetSumLevel.
            // Example: 3 IDs against a need of 3 gives true.
            return GetPlayMiniGameCount() >= GetCurrentPurchaseRewardNeedCount();
        }

        /// <summary>
        /// 奖励是否有效
        /// </summary>
        /// <returns> 有效返回true无效false</returns>
        public bool IsRewardValid() {
            // Counts received rewards against the number of entries in the list, not against any
            // per-entry Count.
            return GetAlreadyReceiveCount() < MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count;
        }

        public MidenoPurchaseType GetCurrentPurchaseType() {
            var i = GetSumLevel();
            return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[i].Purchase;
        }

        public int GetCurrentPurchaseRewardAmount() {
            var index = GetSumLevel();
            return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[index].Amount;
        }

        public int GetCurrentPurchaseRewardNeedCount() {
            var index = GetSumLevel();
            return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[index].Count;
        }

        /// <summary>
        /// Returns the first index whose Count is greater than the received count. Example: Counts
        /// [1,3,5] with 2 received stops at index 1. With 5 received nothing matches and it returns
        /// the last index, 2. An empty list returns -1.
        /// </summary>
        public int GetSumLevel() {
            CheckAndResetSetData();

            var alreadyReceiveCount = GetAlreadyReceiveCount();
            for (int i = 0; i < MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count; i++) {
                var needCount = MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList[i].Count;
                if (alreadyReceiveCount < needCount) {
                    return i;
                }
            }
            return MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count - 1;
        }

        public override void LoadReward() {

        }

        /// <summary>
        /// Runs only once per run because of isCheck. When the stored day differs from today, it
        /// stores today, sets the received count to 0 and empties the ID collection.
        /// </summary>
        public void CheckAndResetSetData() {
            if (isCheck) {
                return;
            }
            // Day-of-year number, 1 to 366. GetMiniGameDay defaults to -1, which never matches, so
            // the very first run always resets.
            int day = DateTime.Today.DayOfYear;

            var preDay = GetMiniGameDay();
            if (preDay != day) {
                SetMiniGameDay(day);
                SetAlreadyReceiveCount(0);
                MidenoUserPrefs.SetCollection(MiniGameIDCollectKey, new List<string>());
            }
            isCheck = true;
        }

        public int GetAlreadyReceiveCount() {
            return MidenoUserPrefs.GetInt(AlreadyReceiveCountKey, 0);
        }

        private void SetAlreadyReceiveCount(int count) {
            MidenoUserPrefs.SetInt(AlreadyReceiveCountKey, count);
        }

        public void AddAlreadyReciveCount(int count) {
            // Read-modify-write on the stored int. A negative count lowers it.
            SetAlreadyReceiveCount(GetAlreadyReceiveCount() + count);
        }

        public int GetPlayMiniGameCount() {
            var ids = MidenoUserPrefs.GetCollectionAsList(MiniGameIDCollectKey, new List<string>());
            return ids.Count;
        }

        private int GetMiniGameDay() {
            return MidenoUserPrefs.GetInt(MiniGameDayKey, -1);
        }

        private void SetMiniGameDay(int days) {
            MidenoUserPrefs.SetInt(MiniGameDayKey, days);
        }
    }
}
