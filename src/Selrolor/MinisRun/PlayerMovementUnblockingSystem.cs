/*
 * Each frame, moves the player's local x toward the settings' PlayerCameraOffset.x at world speed
 * and eases world speed back toward BaseSpeed. It runs only for a live player with a view and no
 * PositionOffset component, and only while the camera is not stopped, the game is not paused and
 * the raccoon intro has reached HUDRevealed. PlayerPositionOffsetSystem handles the frames while
 * PositionOffset is present.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerMovementUnblockingSystem : IExecuteSystem
    {
        private readonly GameContext gameContext;

        public PlayerMovementUnblockingSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }
        
        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            
            GameEntity player = gameContext.playerEntity;
            if (player == null || player.isDead)
                return;

            if(player.hasPositionOffset)
                return;
            
            // Skip player movement if there is no view
            if (!player.hasView)
                return;
            
            if(world.isCameraStop || world.isPaused)
                return;

            if(!player.hasRaccoonIntro || player.raccoonIntro.Step != RaccoonIntroStep.HUDRevealed)
                return;
                    
            // Lerp closes a share of the gap each frame, e.g. speed 5, base 10 and a factor of 0.1
            // give 5.5.
            if (world.world.Speed < SettingsService.SettingsSO.BaseSpeed)
            {
                world.world.Speed = Mathf.Lerp(world.world.Speed, SettingsService.SettingsSO.BaseSpeed,
                    Time.deltaTime * SettingsService.SettingsSO.HitRecoverSpeed);
            }
            
            var abilityMultiplier = gameContext.playerEntity.hasAbilityFasterMovement
                ? gameContext.playerEntity.abilityFasterMovement.Bonus
                : 1.0f;
            
            // A FasterMovement ability scales the speed by its Bonus; otherwise the factor is 1.
            var currentWorldSpeed = world.world.Speed * abilityMultiplier;
            var offsetTranslation = currentWorldSpeed * Time.smoothDeltaTime;

            var offsetToCameraDistance = SettingsService.SettingsSO.PlayerCameraOffset.x - player.view.gameObject.transform.localPosition.x;

            // Min stops the step at the target, e.g. a step of 0.2 with 0.05 left moves 0.05; past
            // the target, the negative distance is taken whole and the player snaps back.
            if (!Mathf.Approximately(offsetToCameraDistance, 0.0f))
            {
                player.view.gameObject.transform.localPosition += new Vector3(Mathf.Min(offsetTranslation, offsetToCameraDistance), 0, 0);
            }
        }
    }
}
