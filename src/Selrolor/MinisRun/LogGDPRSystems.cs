namespace Selrolor.MinisRun
{
    /// <summary>
    /// Feature for the data protection events. No declared system belongs to it yet.
    /// </summary>
    public class LogGDPRSystems : Feature
    {
        public LogGDPRSystems(Contexts contexts) : base("Log GDPR Systems")
        {
        }
    }
}
