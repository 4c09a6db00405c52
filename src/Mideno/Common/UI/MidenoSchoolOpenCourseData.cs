/*
 * Course reward data for the school-open activity. The constructor reads a reward amount and a
 * purchase type from JSON and records any parse failure, which Use then reports. Static helpers
 * keep two per-user flags, reward claimed and picture saved, in user prefs.
 */
using Mideno.Common.UI;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoSchoolOpenCourseData
    {
        public const string SchoolgetReward = "sch-c-getReward";
        public const string SchoolSavePicflag = "sch-c-SavePicflag";
        public MidenoSchoolOpenCourseData(JSONNode rawData)
        {
            BError = false;
            // Any exception while reading leaves the unread fields at their defaults and sets
            // BError, so Use returns false instead of the constructor throwing.
            try
            {
                this.Amount = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridInt(rawData, "Amount", 0);
                this.Purchase = MidenoCommonFun.GetPurchaseType((string)rawData["Purchase"]);

            }
            catch
            {
                JKDebug.LogError(rawData.ToString() + "MidenoSummerPlayData  ERROR!", true);
                BError = true;
                return;
            }
        }
        /// <summary>
        /// Returns false when the key has never been written.
        /// </summary>
        public static bool getRewardStatus()
        {
            return MidenoUserPrefs.GetBool(SchoolgetReward, false);
        }
        public static void setRewardStatus(bool _rewarded)
        {
            MidenoUserPrefs.SetBool(SchoolgetReward, _rewarded);
        }
        /// <summary>
        /// Also returns false until setSavePicflag has stored a value.
        /// </summary>
        public static bool getSavePicflag()
        {
            return MidenoUserPrefs.GetBool(SchoolSavePicflag, false);
        }


        public static void setSavePicflag(bool _rewarded)
        {
            MidenoUserPrefs.SetBool(SchoolSavePicflag, _rewarded);
        }
        public int Amount { get; protected set; }
        public MidenoPurchaseType Purchase { get; protected set; }
        protected bool BError { get; set; }
        public bool Use()
        {
            if (BError)
                return false;
            return true;

        }
    }
}
