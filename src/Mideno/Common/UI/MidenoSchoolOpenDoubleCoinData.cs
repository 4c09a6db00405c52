/*
 * Double-coin switch for the school-open activity. The constructor reads the Activity flag from
 * JSON and applies it to the user info data at once. Use reports whether that step failed.
 */
using Mideno.Common.UI;
using UnityEngine;

namespace Mideno.Common.UI
{
    public class MidenoSchoolOpenDoubleCoinData
    {
       
        public MidenoSchoolOpenDoubleCoinData(JSONNode rawData)
        {
            BError = false;
            try
            {
                Activity = MidenoSingleton<MidenoGridManage>.Instance.MidenoGridBase.GridBool(rawData, "Activity", false);
                // If SetDoubleCoin throws, Activity has already been read but BError is set, so
                // Use returns false.
                MidenoUsersCenterManage.Instance.MidenoInfoData.SetDoubleCoin(Activity);

            }
            catch
            {
                JKDebug.LogError(rawData.ToString() + "MidenoSummerPlayData  ERROR!", true);
                BError = true;
                return;
            }
        }

        public bool Activity { get; protected set; }
        protected bool BError { get; set; }
        public bool Use()
        {
            if (BError)
                return false;
            return true;

        }
    }
}
