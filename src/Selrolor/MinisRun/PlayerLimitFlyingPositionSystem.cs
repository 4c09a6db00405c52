using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Runs every frame while flying and clamps the player's y between a floor just above the
    /// bottom platforms and a ceiling under the camera's top edge.
    /// </summary>
    public class PlayerLimitFlyingPositionSystem : IInitializeSystem, IExecuteSystem
    {
        private const float FLYING_BOTTOM_OFFSET = 0.5f;
        
        private readonly GameContext gameContext;

        private Camera gameCamera;
        
        public PlayerLimitFlyingPositionSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            // The camera is cached once, so a camera swapped in later is not picked up.
            gameCamera = Camera.main;
        }

        /// <summary>
        /// This system is limiting player vertical position during the flying phase.
        /// Player can't fly beyond the borders: bottom limit is a bit above the level of the bottom platforms,
        /// top limit is the top of the visible part of camera lowered by the collider height.   
        /// </summary>
        public void Execute()
        {
            var player = gameContext.playerEntity;
            if (player == null)
                return;

            if(!player.isFlying)
                return;

            if(!player.hasView)
                return;
            
            var playerTransform = player.view.gameObject.transform;

            // Example: with BottomPlatformsLevel -3, minY is -2.5.
            float minY = SettingsService.SettingsSO.BottomPlatformsLevel + FLYING_BOTTOM_OFFSET;

            // calculates up limit as [top of the visible part of camera] - [collider y] 
            float maxY = gameCamera.transform.position.y
                         + gameCamera.orthographicSize
                         - SettingsService.SettingsSO.ColliderNormal.y;

            float y = Mathf.Clamp(playerTransform.position.y, minY, maxY);

            // Assigning a Vector2 to position sets z to 0.
            player.view.gameObject.transform.position = new Vector2(playerTransform.position.x, y);
        }
    }
}
