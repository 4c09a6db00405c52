/*
 * Runs in the cleanup phase and clears the player's one-frame ability markers, so setting
 * isAbilityTriggered, isAbilityDisable or SetupAbility again on a later frame counts as a fresh
 * addition and re-fires the reactive systems keyed on them.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityCleanupSystem : ICleanupSystem
    {
        private readonly GameContext gameContext;

        public PlayerAbilityCleanupSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Cleanup()
        {
            GameEntity player = gameContext.playerEntity;
            if (player == null)
            {
                return;
            }

            player.isAbilityTriggered = false;
            player.isAbilityDisable = false;
            if (player.hasSetupAbility)
            {
                player.RemoveSetupAbility();
            }
        }
    }
}
