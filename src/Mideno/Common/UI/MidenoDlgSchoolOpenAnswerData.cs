/*
 * Holds the school-open answer state together with the daily mini-game progress. The progress part
 * works exactly as in MidenoDlgSchoolOpenAnswerContextData, and it uses the same four storage key
 * values, so both classes read and write the same stored entries. The answer state is saved per
 * calendar day under a key built from AlreadyAnswerKey and the date. The model reads it at start
 * and writes it when the answer dialog is opened.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerData : MidenoData {

        protected string AlreadyReceiveCountKey = "sr-m-prk";
        protected string PlayedMiniGameCountKey = "sr-m-pmc";
        protected string MiniGameDayKey = "sr-m-mnd";
        protected string MiniGameIDCollectKey = "sr-m-mic";

        /// <summary>
        /// Prefix only; GetAnswerState and SetAnswerState append the date.
        /// </summary>
        protected string AlreadyAnswerKey       = "so-m-aak";

        /// <summary>
        /// Separate from the static flag in the context data class, so each class can run its own
        /// reset once per run.
        /// </summary>
        private static bool isCheck = false;

        public MidenoDlgSchoolOpenAnswerData() {

        }

        /// <summary>
        /// Stores distinct IDs; a repeated ID is not written again.
        /// </summary>
        public void AddMiniGameID(string id) {
            var ids = MidenoUserPrefs.GetCollectionAsList(MiniGameIDCollectKey, new List<string>());
            if (!ids.Contains(id)) {
                ids.Add(id);
                MidenoUserPrefs.SetCollection(MiniGameIDCollectKey, ids);
            }
        }

        public bool IsReceiveAble() {
            // True when the distinct played IDs reach the Count of the current level.
            return GetPlayMiniGameCount() >= GetCurrentPurchaseRewardNeedCount();
        }

        /// <summary>
        /// 奖励是否有效
        /// </summary>
        /// <returns> 有效返回true无效false</returns>
        public bool IsRewardValid() {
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
        /// Example with Counts [2,4]: 0 received returns 0, 3 received returns 1, and 4 or more
        /// received stays at 1, the last index.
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
        /// The reset writes today's day number, a zero received count and an empty ID list. It
        /// happens before isCheck is set, so a failing write lets a later call try again.
        /// </summary>
        public void CheckAndResetSetData() {
            if (isCheck) {
                return;
            }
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

        /// <summary>
        /// Used by the model after each reward to add to the stored total.
        /// </summary>
        public void AddAlreadyReciveCount(int count) {
            SetAlreadyReceiveCount(GetAlreadyReceiveCount() + count);
        }

        public int GetPlayMiniGameCount() {
            var ids = MidenoUserPrefs.GetCollectionAsList(MiniGameIDCollectKey, new List<string>());
            return ids.Count;
        }

        private int GetMiniGameDay() {
            // The -1 default keeps a first launch from ever matching today.
            return MidenoUserPrefs.GetInt(MiniGameDayKey, -1);
        }

        private void SetMiniGameDay(int days) {
            MidenoUserPrefs.SetInt(MiniGameDayKey, days);
        }

        /// <summary>
        /// Formatting the date as yyyyMMdd gives one key per calendar day, so a new day starts with
        /// no stored state. In that case the default 1 is cast to MidenoPurchaseButtonType.
        /// </summary>
        public MidenoPurchaseButtonType GetAnswerState(DateTime dateTime) {
            return (MidenoPurchaseButtonType)MidenoUserPrefs.GetInt(AlreadyAnswerKey + (dateTime.ToString("yyyyMMdd")), 1);
        }
        
        /// <summary>
        /// Stores the enum as its int value under the same per-day key that GetAnswerState reads.
        /// </summary>
        public void SetAnswerState(DateTime dateTime, MidenoPurchaseButtonType receivePanelState) {
            MidenoUserPrefs.SetInt(AlreadyAnswerKey + (dateTime.ToString("yyyyMMdd")), (int)receivePanelState);
        }



    }
}
