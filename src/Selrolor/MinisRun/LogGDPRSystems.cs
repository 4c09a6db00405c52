namespace Selrolor.MinisRun
{
    /// <summary>
    /// Sends the data protection events: the gender answer, the GDPR consent asked and its answer.
    /// </summary>
    public class LogGDPRSystems : Feature
    {
        public LogGDPRSystems(Contexts contexts) : base("Log GDPR Systems")
        {
            Add(new LogGenderQuestionSystem(contexts));
            Add(new LogGdprConsentQuestionSystem(contexts));
            Add(new LogGdprConsentDecisionSystem(contexts));
        }
    }
}
