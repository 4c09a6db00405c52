// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    /// <summary>
    /// Registers the outgame log systems that also report to the partner plugin.
    /// </summary>
    public class LogOutgameSystems : Feature
    {
        /*=========MIDENO Begin==========*/
        public LogOutgameSystems(Contexts contexts) : base("Log Outgame Systems")
        {
            Add(new LogCharacterSelectedSystem(contexts));
            Add(new LogCompanionSelectedSystem(contexts));
        }
        /*=========MIDENO End==========*/
    }
}
