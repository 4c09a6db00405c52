/*
 * Moves the player to the right every frame once the level has finished, the camera has stopped
 * and the player is alive, and counts down the distance still to go. CalculateSpeed eases the
 * world speed back up toward the base speed and turns it into a per-frame step. MovePlayer shifts
 * the view's transform by that step. UpdateDistanceToEnd subtracts the same step and creates an
 * input entity flagged as level-end-animation-finished once the distance reaches zero.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {

    public class LevelEndAnimationSystem : IExecuteSystem
    {
        readonly GameContext gameContext;
        readonly InputContext inputContext;

        public LevelEndAnimationSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            inputContext = contexts.input;
        }

        public void Execute()
        {
            GameEntity player = gameContext.playerEntity;

            if (player != null && !player.isDead && player.hasLevelFinished && player.isCameraStop)
            {
                float speed = CalculateSpeed();
                MovePlayer(player, speed);

                // Movement continues after the distance is used up, but the finish input is
                // created only on the frame the distance crosses zero.
                if (player.levelFinished.DistanceToEnd > 0)
                {
                    UpdateDistanceToEnd(player, speed);
                }
            }
        }

        private float CalculateSpeed()
        {
            GameEntity world = gameContext.worldEntity;

            if (world.world.Speed < SettingsService.SettingsSO.BaseSpeed) {
                // Closes a fraction of the gap each frame, e.g. speed 6, base 10 and a lerp factor
                // of 0.1 give 6 + 0.1 × 4 = 6.4.
                world.world.Speed = Mathf.Lerp(world.world.Speed, SettingsService.SettingsSO.BaseSpeed, Time.deltaTime * SettingsService.SettingsSO.HitRecoverSpeed);
            }

            float abilityMultiplier = gameContext.playerEntity.hasAbilityFasterMovement ? gameContext.playerEntity.abilityFasterMovement.Bonus : 1;

            float speed = world.world.Speed * abilityMultiplier;

            // Multiplying by the smoothed frame time turns a per-second speed into the distance
            // for this frame.
            float totalSpeed = speed * Time.smoothDeltaTime;

            return totalSpeed;
        }

        private void MovePlayer(GameEntity player, float speed)
        {
            Transform cachedTransform = player.view.gameObject.transform;
            cachedTransform.position += Vector3.right * speed;
        }

        private void UpdateDistanceToEnd(GameEntity player, float speed)
        {
            player.levelFinished.DistanceToEnd -= speed;
            
            if (player.levelFinished.DistanceToEnd <= 0)
            {
                InputEntity entityInput = inputContext.CreateEntity();
                entityInput.isInput = true;
                entityInput.isLevelEndAnimationFinished = true;
            }
        }
    }

}
