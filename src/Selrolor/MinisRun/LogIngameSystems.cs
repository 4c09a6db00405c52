namespace Selrolor.MinisRun
{
    /// <summary>
    /// Groups the end-of-run log systems: coins at run end and run finish.
    /// </summary>
    public class LogIngameSystems : Feature
    {
        public LogIngameSystems(Contexts contexts) : base("Log Ingame Systems")
        {
            Add(new LogMissionEndSystem(contexts));
            Add(new LogGameFinishedSystem(contexts));
        }
    }
}
