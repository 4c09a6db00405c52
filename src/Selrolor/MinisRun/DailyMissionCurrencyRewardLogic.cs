/*
 * Claims a currency mission reward the same way as the other reward logics, but passes its
 * serialized _origin transform with the claim instead of null.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DailyMissionCurrencyRewardLogic : DailyMissionRewardLogic
    {
        [SerializeField]
        private RectTransform _origin;

        public override void GetReward(DailyMissionData data)
        {
            UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
            uIEntity.isUIAction = true;
            uIEntity.AddUIClaimDailyMissionReward(data.MissionData.DAILYMISSIONGROUP, _origin);
        }
    }
}
