
/*
 * Bundles the ten agent ability systems into one Entitas Feature, which runs them in the order
 * added: deactivation and removal come before setup and activation, and the smoke, obstacle and
 * sound systems follow.
 */
namespace Selrolor.MinisRun {
  public class PlayerAbilityAgentSystems : Feature {
    public PlayerAbilityAgentSystems(Contexts contexts) {
      Add(new PlayerAbilityAgentDeactivateSystem(contexts));
      Add(new PlayerAbilityAgentRemoveSystem(contexts));
      Add(new PlayerAbilityAgentSetupSystem(contexts));
      Add(new PlayerAbilityAgentActivateSystem(contexts));
      Add(new PlayerAbilityAgentCreateSmokeSystem(contexts));
      Add(new PlayerAbilityAgentChangeObstaclesSystem(contexts));
      Add(new PlayerAbilityAgentSoundShotSystem(contexts));
      Add(new PlayerAbilityAgentSoundHitSystem(contexts));
      Add(new PlayerAbilityAgentSoundAbilityStartSystem(contexts));
      Add(new PlayerAbilityAgentSoundAbilityEndSystem(contexts));
    }
  }
}
