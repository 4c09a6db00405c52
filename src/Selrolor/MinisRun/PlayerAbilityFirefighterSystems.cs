/*
 * Groups the firefighter systems in run order. Deactivation and removal of an old ability come
 * before setup and activation, and the effects, obstacle-clearing and water systems follow.
 */
namespace Selrolor.MinisRun {
  public class PlayerAbilityFirefighterSystems : Feature {
    public PlayerAbilityFirefighterSystems(Contexts contexts) {
      Add(new PlayerAbilityFirefighterDeactivateSystem(contexts));
      Add(new PlayerAbilityFirefighterRemoveSystem(contexts));
      Add(new PlayerAbilityFirefighterSetupSystem(contexts));
      Add(new PlayerAbilityFirefighterActivateSystem(contexts));
      Add(new PlayerAbilityFirefighterShowEffectsSystem(contexts));
      Add(new PlayerAbilityFirefighterDestroyObstaclesSystem(contexts));
      Add(new PlayerAbilityFirefighterWaterSystem(contexts));
    }
  }
}
