/*
 * Groups the daily-mission systems. They initialize and run in the order added, so
 * DailyMissionInitSystem sets up the world components before the counting systems read them in
 * their own Initialize.
 */
namespace Selrolor.MinisRun
{
    public class DailyMissionIngameSystems : Feature
    {
        public DailyMissionIngameSystems(Contexts contexts) : base("Daily Mission Systems")
        {
            Add(new DailyMissionInitSystem(contexts));
            Add(new DailyMissionCountTokenSystem(contexts));
            Add(new DailyMissionCountScoreSystem(contexts));
            Add(new DailyMissionResultSendSystem(contexts));
            Add(new DailyMissionDestroyObstaclesSystem(contexts));
        }
    }
}
