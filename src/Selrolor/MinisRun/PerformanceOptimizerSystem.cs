/*
 * Tracks a smoothed frame rate during live play and sets the world's low-performance flag once it
 * falls below 25 FPS. Measurement then stops, so the flag stays set for the rest of the run.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PerformanceOptimizerSystem : IExecuteSystem, IInitializeSystem
    {
        const float LOW_PERFORMANCE_THRESHOLD = 25f;

        readonly GameContext gameContext;

        public PerformanceOptimizerSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            // Seeds the FPS component with the current unscaled frame time and 60 before the first
            // measured frame.
            float deltaTime = GameTime.UnscaledDeltaTime;
            gameContext.worldEntity.AddFPSCount(deltaTime, 60f);
        }

        public void Execute()
        {
            if (CanExecute())
            {
                float currentFrameDeltaTime = GameTime.UnscaledDeltaTime;

                // Exponential moving average with weight 0.1. From a smoothed 0.02 s (50 FPS), a
                // 0.06 s frame moves it to 0.024 s, which is about 41.7 FPS.
                gameContext.worldEntity.fPSCount.fpsCounterDeltaTime +=
                    (currentFrameDeltaTime - gameContext.worldEntity.fPSCount.fpsCounterDeltaTime) * 0.1f;
                gameContext.worldEntity.fPSCount.FPS =
                    1 / gameContext.worldEntity.fPSCount.fpsCounterDeltaTime;

                gameContext.worldEntity.isLowPerformance =
                    gameContext.worldEntity.fPSCount.FPS < LOW_PERFORMANCE_THRESHOLD;

                if (gameContext.worldEntity.isLowPerformance)
                {
                    Debug.LogError("Low Performance Triggered");
                }
            }
        }

        private bool CanExecute()
        {
            // Measures only during live play: the game has started, is not paused, the player is
            // alive and the intro HUD is revealed. The final check makes the low-performance flag
            // one-way.
            return gameContext != null && gameContext.worldEntity != null
                && !gameContext.worldEntity.isPaused && gameContext.worldEntity.isGameStarted
                && gameContext.playerEntity != null && !gameContext.playerEntity.isDead
                && gameContext.playerEntity.raccoonIntro.Step == RaccoonIntroStep.HUDRevealed
                && !gameContext.worldEntity.isLowPerformance;
        }
    }
}
