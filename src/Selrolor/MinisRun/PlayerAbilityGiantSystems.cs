/*
 * Groups the giant systems in run order: deactivation and removal come before setup and
 * activation, followed by the explosion and footfall effect systems.
 */
namespace Selrolor.MinisRun {
  public class PlayerAbilityGiantSystems : Feature {
    public PlayerAbilityGiantSystems(Contexts contexts) {
      Add(new PlayerAbilityGiantDeactivateSystem(contexts));
      Add(new PlayerAbilityGiantRemoveSystem(contexts));
      Add(new PlayerAbilityGiantSetupSystem(contexts));
      Add(new PlayerAbilityGiantActivateSystem(contexts));
      Add(new PlayerAbilityGiantAddExplosionSystem(contexts));
      Add(new PlayerAbilityGiantAddFeetEffectSystem(contexts));
    }
  }
}
