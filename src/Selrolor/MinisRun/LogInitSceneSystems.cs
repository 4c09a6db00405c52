namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the analytics events of the outgame: bought chests, unlocked characters and
    /// companions, and claimed daily mission rewards.
    /// </summary>
    public class LogInitSceneSystems : Feature
    {
        public LogInitSceneSystems(Contexts contexts) : base("Log Init Scene Systems")
        {
            Add(new LogBoughtChestTransactionSystem(contexts));
            Add(new LogCharacterUnlockSystem(contexts));
            Add(new LogCompanionUnlockSystem(contexts));
            Add(new LogDailyMissionFinishSystem(contexts));
        }
    }
}
