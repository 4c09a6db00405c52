namespace Selrolor.MinisRun
{
    /// <summary>
    /// The lands of the trophy progression: starting a run in a land chosen in the lands preview,
    /// the trophy score that unlocks them, and the events of choosing and unlocking lands.
    /// </summary>
    public class TrophyProgressionSystems : Feature
    {
        public TrophyProgressionSystems(Contexts contexts) : base("Trophy Progression Systems")
        {
            Add(new LogLandSelectSystem(contexts));
            Add(new LandsPreviewInputSystem(contexts));
            Add(new GrantTrophyScoreSystem(contexts));
            Add(new LogLandUnlockSystem(contexts));
        }
    }
}
