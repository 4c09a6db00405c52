/*
 * Registers the magnet systems in run order: deactivation before removal keeps the end sound
 * working, and removal before setup lets a same-frame switch end up magnetized.
 */
namespace Selrolor.MinisRun
{
    public class PlayerAbilityMagnetSystems : Feature
    {
        public PlayerAbilityMagnetSystems(Contexts contexts)
        {
            Add(new PlayerAbilityMagnetDeactivateSystem(contexts));
            Add(new PlayerAbilityMagnetRemoveSystem(contexts));
            Add(new PlayerAbilityMagnetSetupSystem(contexts));
            Add(new PlayerAbilityMagnetActivateSystem(contexts));
            Add(new PlayerAbilityMagnetAddExplosionSystem(contexts));
        }
    }
}
