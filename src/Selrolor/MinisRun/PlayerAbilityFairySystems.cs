/*
 * Groups the fairy systems in run order, so the deactivation and removal of an old ability come
 * before the setup and activation of a new one.
 */
namespace Selrolor.MinisRun {
  public class PlayerAbilityFairySystems : Feature {
    public PlayerAbilityFairySystems(Contexts conntexts) {
      Add(new PlayerAbilityFairyDeactivateSystem(conntexts));
      Add(new PlayerAbilityFairyRemoveSystem(conntexts));
      Add(new PlayerAbilityFairySetupSystem(conntexts));
      Add(new PlayerAbilityFairyActivateSystem(conntexts));
      Add(new PlayerAbilityFairyChangeObstaclesSystem(conntexts));
    }
  }
}
