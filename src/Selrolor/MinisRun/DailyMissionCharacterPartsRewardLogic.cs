namespace Selrolor.MinisRun
{
    public partial class DailyMissionCharacterPartsRewardLogic : DailyMissionRewardLogic
    {
    }
}
