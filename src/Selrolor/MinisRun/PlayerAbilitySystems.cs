namespace Selrolor.MinisRun
{
    /// <summary>
    /// The player's and the companion's abilities. Setup and activation come first. Each
    /// ability's own systems run after the duration countdown, so they see AbilityDisable in the
    /// frame it is set, and before the shared deactivation, which clears the AbilityRun flag they
    /// read. The charge listeners follow the companion abilities that change the charge, and the
    /// one-frame flags are cleared at cleanup.
    /// </summary>
    public class PlayerAbilitySystems : Feature
    {
        public PlayerAbilitySystems(Contexts contexts) : base("Player Ability Systems")
        {
            Add(new PlayerAbilitySetupSystem(contexts));
            Add(new PlayerAbilityNotifyChangeSystem(contexts));
            Add(new CompanionSetupAbilitySystem(contexts));

            Add(new PlayerAbilityActivateSystem(contexts));
            Add(new PlayerAbilityCalculateDurationSystem(contexts));

            Add(new PlayerAbilityFindObstaclesInRangeSystem(contexts));
            // A shot is turned in the frame after its creation, once the view systems gave it a view.
            Add(new PlayerAbilityRotateShotSystem(contexts));
            Add(new PlayerAbilityCreateShotSystem(contexts));
            Add(new PlayerAbilityMoveShotSystem(contexts));

            Add(new PlayerAbilityAgentSystems(contexts));
            Add(new PlayerAbilityFairySystems(contexts));
            Add(new PlayerAbilityFirefighterSystems(contexts));
            Add(new PlayerAbilityGiantSystems(contexts));
            Add(new PlayerAbilityHamsterballSystems(contexts));
            Add(new PlayerAbilityMagnetSystems(contexts));
            Add(new PlayerAbilitySurferSystems(contexts));

            // The giant's activation changes the view only before this sets the animation flag.
            Add(new PlayerAbilityActivateViewSystem(contexts));

            // The view system reads AbilityRun, which the deactivation below clears.
            Add(new PlayerAbilityDeactivateViewSystem(contexts));
            Add(new PlayerAbilityDeactivateSystem(contexts));
            Add(new PlayerAbilityRunAnimSystem(contexts));

            Add(new CompanionDragonBlastAbilitySystem(contexts));
            Add(new CompanionRandomPowerupAbilitySystem(contexts));
            Add(new CompanionShieldAbilitySystem(contexts));
            Add(new CompanionSpeedupAbilitySystem(contexts));
            Add(new PlayerAbilityChargingProgressInformUISystem(contexts));
            Add(new PlayerAbilityStateSystem(contexts));

            Add(new PlayerAbilityCleanupSystem(contexts));
        }
    }
}
