/*
 * Each frame, it pulls the player's local X back by half the gap between the world's travelled
 * Distance and the camera rig's X position. The player never goes left of the configured camera
 * offset. It acts only after the intro has revealed the HUD, while the player is alive, unpaused
 * and not finished.
 */
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Playables;

namespace Selrolor.MinisRun
{
    public class PlayerKeepPositionSystem : IExecuteSystem
    {
        private readonly GameContext gameContext;

        private readonly Transform MovingTransform;

        public PlayerKeepPositionSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            // Needs Camera.main and its parent transform to exist when the system is constructed.
            // The rig is this parent transform, not the camera itself.
            MovingTransform = Camera.main.transform.parent;
        }

        public void Execute()
        {
            GameEntity gameWorldEntity = gameContext.worldEntity;
            if (gameWorldEntity == null)
            {
                return;
            }
            float correction = gameWorldEntity.world.Distance - MovingTransform.position.x;
            if (!Mathf.Approximately(correction, 0f) && IsPlayerNeedAdjustement())
            {
                Transform playerTransform = gameContext.playerEntity.view.gameObject.transform;
                // Example: Distance 10 and rig X 9 give correction 1. With local X 3 and offset 2,
                // the new X is max(2, 2.5) = 2.5.
                playerTransform.localPosition = new Vector3(
                    Mathf.Max(
                        SettingsService.SettingsSO.PlayerCameraOffset.x,
                        playerTransform.localPosition.x - (correction * 0.5f)
                        ),
                    playerTransform.localPosition.y,
                    playerTransform.localPosition.z
                );
            }
        }

        /// <summary>
        /// The last check stops the adjustment once the player is at or left of the offset, so a
        /// clamped player is not rewritten every frame.
        /// </summary>
        bool IsPlayerNeedAdjustement()
        {
            return gameContext.playerEntity != null
                && !gameContext.playerEntity.isDead
                && gameContext.playerEntity.hasView
                && gameContext.playerEntity.hasRaccoonIntro
                && gameContext.playerEntity.raccoonIntro.Step == RaccoonIntroStep.HUDRevealed
                && gameContext.worldEntity != null
                && !gameContext.worldEntity.isPaused
                && !gameContext.playerEntity.hasLevelFinished
                && gameContext.playerEntity.view.gameObject.transform.localPosition.x > SettingsService.SettingsSO.PlayerCameraOffset.x;
        }
    }
}
