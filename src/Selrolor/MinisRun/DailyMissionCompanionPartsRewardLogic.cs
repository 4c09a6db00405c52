namespace Selrolor.MinisRun
{
    public partial class DailyMissionCompanionPartsRewardLogic : DailyMissionRewardLogic
    {
    }
}
