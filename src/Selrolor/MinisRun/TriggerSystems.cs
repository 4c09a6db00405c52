namespace Selrolor.MinisRun
{
    /// <summary>
    /// What follows the level end: the win music and the run of the player out of the stopped
    /// camera.
    /// </summary>
    public class TriggerSystems : Feature
    {
        public TriggerSystems(Contexts contexts) : base("Trigger Systems")
        {
            Add(new PlayGameWinMusicSystem(contexts));
            Add(new LevelEndAnimationSystem(contexts));
        }
    }
}
