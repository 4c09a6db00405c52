/*
 * Each frame while the player carries PositionOffset, moves its local x toward
 * PlayerCameraOffset.x at the current world speed and adds the same step to the component's
 * Offset.x. World speed is eased toward BaseSpeed as in PlayerMovementUnblockingSystem. Once the
 * accumulated offset reaches PlayerCameraOffset.x the component is removed, and
 * PlayerMovementUnblockingSystem takes over. Unlike that system, this one does not wait for camera
 * stop, pause or the raccoon intro.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerPositionOffsetSystem : IExecuteSystem
    {
        private readonly GameContext gameContext;

        public PlayerPositionOffsetSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }
        
        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            
            GameEntity player = gameContext.playerEntity;
            if (player == null || player.isDead)
                return;

            if(!player.hasPositionOffset)
                return;
            
            // Skip player movement if there is no view
            if (!player.hasView)
                return;
            
            if (world.world.Speed < SettingsService.SettingsSO.BaseSpeed)
            {
                world.world.Speed = Mathf.Lerp(world.world.Speed, SettingsService.SettingsSO.BaseSpeed,
                    Time.deltaTime * SettingsService.SettingsSO.HitRecoverSpeed);
            }
            var abilityMultiplier = gameContext.playerEntity.hasAbilityFasterMovement
                ? gameContext.playerEntity.abilityFasterMovement.Bonus
                : 1.0f;
            
            var currentWorldSpeed = world.world.Speed * abilityMultiplier;

            var offsetTranslation = currentWorldSpeed * Time.smoothDeltaTime;
            var offsetToCameraDistance = SettingsService.SettingsSO.PlayerCameraOffset.x - player.view.gameObject.transform.localPosition.x;

            // Unlike the accumulation below, the move is capped at the remaining distance.
            player.view.gameObject.transform.localPosition += new Vector3(Mathf.Min(offsetTranslation, offsetToCameraDistance), 0, 0);
            // The full step is accumulated even when the move was capped; the field is written in
            // place, so no component event is raised.
            player.positionOffset.Offset.x += offsetTranslation;

            // E.g. a camera offset of 3 and steps of 0.5 remove the component after six frames.
            if (player.positionOffset.Offset.x >= SettingsService.SettingsSO.PlayerCameraOffset.x)
            {
                player.RemovePositionOffset();
            }
        }
    }
}
