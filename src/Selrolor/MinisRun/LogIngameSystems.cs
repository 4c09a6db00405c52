namespace Selrolor.MinisRun
{
    /// <summary>
    /// Groups the in-run log systems: run start, coins at run end and run finish.
    /// </summary>
    public class LogIngameSystems : Feature
    {
        public LogIngameSystems(Contexts contexts) : base("Log Ingame Systems")
        {
            Add(new LogRunStartSystem(contexts));
            Add(new LogMissionEndSystem(contexts));
            Add(new LogGameFinishedSystem(contexts));
        }
    }
}
