/*
 * Groups the mission systems in run order. MissionInitSystem comes first so the mission type and
 * thresholds exist before the others initialize, and MissionResultSendSystem comes last.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class MissionSystems : Feature
    {
        public MissionSystems(Contexts contexts) : base("Mission Systems")
        {
            Add(new MissionInitSystem(contexts));
            Add(new MissionCountTokenSystem(contexts));
            Add(new MissionScoreSystem(contexts));
            Add(new MissionStaminaSystem(contexts));
            Add(new MissionDestroyObstaclesSystem(contexts));

            Add(new MissionResultSendSystem(contexts));
        }
    }
}
