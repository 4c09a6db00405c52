/*
 * Registers the hamsterball systems in run order; removal precedes setup, so when a removal and a
 * new setup happen in the same frame, the old component is cleared before the new one is added.
 */
namespace Selrolor.MinisRun
{
    public class PlayerAbilityHamsterballSystems : Feature
    {
        public PlayerAbilityHamsterballSystems(Contexts contexts)
        {
            Add(new PlayerAbilityHamsterballDeactivateSystem(contexts));
            Add(new PlayerAbilityHamsterballRemoveSystem(contexts));
            Add(new PlayerAbilityHamsterSetupSystem(contexts));
            Add(new PlayerAbilityHamsterballActivateSystem(contexts));
            Add(new PlayerAbilityHamsterballDestroyObstacleSystem(contexts));
        }
    }
}
