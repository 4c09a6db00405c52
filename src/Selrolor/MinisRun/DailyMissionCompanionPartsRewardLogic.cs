/*
 * Claims a companion-parts mission reward by creating a UI action entity carrying the mission's
 * group and no origin transform.
 */
namespace Selrolor.MinisRun
{
    public partial class DailyMissionCompanionPartsRewardLogic : DailyMissionRewardLogic
    {
        public override void GetReward(DailyMissionData data)
        {
            UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
            uIEntity.isUIAction = true;
            uIEntity.AddUIClaimDailyMissionReward(data.MissionData.DAILYMISSIONGROUP, null);
        }
    }
}
