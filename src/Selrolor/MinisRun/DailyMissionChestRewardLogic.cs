/*
 * Chest reward logic: the description is only an inline TextMeshPro sprite tag named by _iconName,
 * not an amount, and claiming posts a UI claim action with no origin.
 */
using TMPro;

namespace Selrolor.MinisRun
{
    public class DailyMissionChestRewardLogic : DailyMissionRewardLogic
    {
        protected override void SetDescription(DailyMissionData data)
        {
            ((TMP_Text)_description).text = "<sprite name=" + _iconName + ">";
        }

        public override void GetReward(DailyMissionData data)
        {
            UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
            uIEntity.isUIAction = true;
            uIEntity.AddUIClaimDailyMissionReward(data.MissionData.DAILYMISSIONGROUP, null);
        }
    }
}
