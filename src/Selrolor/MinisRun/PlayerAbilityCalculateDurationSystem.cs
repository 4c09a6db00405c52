/*
 * Counts down the player's ability time once per frame using unscaled delta time, so time-scale
 * changes do not stretch the run, and raises isAbilityDisable on the frame the remaining time
 * crosses zero.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityCalculateDurationSystem : IExecuteSystem
    {
        private readonly GameContext gameContext;

        public PlayerAbilityCalculateDurationSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            GameEntity player = gameContext.playerEntity;
            GameEntity worldEntity = gameContext.worldEntity;

            // do not process ability duration when game is paused
            if (worldEntity.isPaused)
            {
                return;
            }

            float progress = player.abilityDurationProgress.CurrentDuration;
            if (progress <= 0)
            {
                return;
            }

            player.ReplaceAbilityDurationProgress(progress - GameTime.UnscaledDeltaTime);

            // Only the crossing frame sets the flag: 0.01 left with a 0.016 delta gives -0.006 and
            // flags once, and the next frame returns early above.
            if (progress > 0 && player.abilityDurationProgress.CurrentDuration <= 0)
            {
                player.isAbilityDisable = true;
            }
        }
    }
}
