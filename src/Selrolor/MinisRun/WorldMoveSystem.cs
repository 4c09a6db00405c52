using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Starts the run once the world's wait is over, then advances the world distance by its speed
    /// each frame and carries the camera rig, with the player on it, along that distance. Nothing
    /// moves while the world is paused or the camera is stopped.
    /// </summary>
    public class WorldMoveSystem : IExecuteSystem
    {
        readonly GameContext gameContext;

        public WorldMoveSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            if (world == null || world.isPaused)
                return;

            if (world.hasWaitToStart)
            {
                WaitToStart(world);
                return;
            }

            GameEntity player = gameContext.playerEntity;
            if (world.isCameraStop || (player != null && player.isCameraStop))
                return;

            float abilityMultiplier = player != null && player.hasAbilityFasterMovement ? player.abilityFasterMovement.Bonus : 1f;
            float speedUpMultiplier = player != null && player.hasSpeedUp ? 1f + player.speedUp.Factor : 1f;
            // Time.deltaTime carries the world time scale, so a scale of 1.5 covers one and a half
            // times the base speed.
            world.world.Distance += world.world.Speed * abilityMultiplier * speedUpMultiplier * Time.deltaTime;

            MoveCameraRig(world.world.Distance);
        }

        private void WaitToStart(GameEntity world)
        {
            float timeLeft = world.waitToStart.Duration - Time.deltaTime;
            if (timeLeft > 0f)
            {
                world.ReplaceWaitToStart(timeLeft);
                return;
            }

            world.RemoveWaitToStart();
            world.isGameStarted = true;
        }

        /// <summary>
        /// The rig is the main camera's parent, as PlayerKeepPositionSystem reads it.
        /// </summary>
        private void MoveCameraRig(float distance)
        {
            Camera camera = Camera.main;
            if (camera == null || camera.transform.parent == null)
                return;

            Transform rig = camera.transform.parent;
            rig.position = new Vector3(distance, rig.position.y, rig.position.z);
        }
    }
}
