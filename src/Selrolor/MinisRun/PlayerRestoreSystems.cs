namespace Selrolor.MinisRun
{
    /// <summary>
    /// Death, revive and relay of the player. The relay data is set up before the characters are
    /// loaded. On Dead the tutorial is closed first and the free relay is tried; on
    /// DyingAnimFinished the handlers run from the free revive to the paid offers, each skipping a
    /// death already handled, and the finalizer comes last to show the result screen.
    /// </summary>
    public class PlayerRestoreSystems : Feature
    {
        public PlayerRestoreSystems(Contexts contexts) : base("Player Restore Systems")
        {
            Add(new PlayerRelayInitSystem(contexts));
            Add(new PlayerLoadRelayCharactersSystem(contexts));
            Add(new RelayIconsDisplayDeciderSystem(contexts));

            Add(new PlayerDieDisableTutorialSystem(contexts));
            Add(new PlayerDieAnimSystem(contexts));
            Add(new PlayerDieFeedbackSystem(contexts));
            Add(new PlayerDieSFXSystem(contexts));
            Add(new PlayerDieMusicSystem(contexts));
            Add(new PlayGameFailMusicSystem(contexts));
            Add(new PlayerDieRemoveAbilitySystem(contexts));
            Add(new PlayerDieFreeRelaySystem(contexts));
            Add(new PlayerDieDestroyCollidedObstacleSystem(contexts));

            Add(new PlayerDieRestoreAbilitySystem(contexts));
            Add(new PlayerDieHCRelaySystem(contexts));
            Add(new PlayerDieSCRelaySystem(contexts));
            Add(new PlayerDieVideoRelaySystem(contexts));
            Add(new PlayerDieRestoreSystem(contexts));
            Add(new PlayerDieFinilizeSystem(contexts));

            Add(new RestorePlayerInputSystem(contexts));
            Add(new RelayPlayerInputSystem(contexts));
            Add(new PlayerReviveSystem(contexts));
            Add(new PlayerRelaySystem(contexts));
            Add(new PlayerResurrectSystem(contexts));
            Add(new PlayGameMusicSystem(contexts));
        }
    }
}
