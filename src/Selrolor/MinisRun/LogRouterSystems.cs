/*
 * Registers LogRouterSystem so its Initialize and TearDown run with this feature.
 */
namespace Selrolor.MinisRun
{
    public class LogRouterSystems : Feature
    {
        public LogRouterSystems(Contexts contexts) : base("Log Router System")
        {
            Add(new LogRouterSystem(contexts));
        }
    }
}
