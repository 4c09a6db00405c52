/*
 * Moves the platform the player is resting on in step with the player's horizontal progress. Each
 * frame, if a living player with a view has Resting, the platform's view is placed along its
 * MoveVector by how far the player has crossed the vector's x span. The player is lifted to at
 * least the platform's height. Once the span is crossed, the platform is updated through
 * ReplaceRestableArea and Resting is removed.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RestableAreaMoveSystem : IExecuteSystem
    {
        private GameContext gameContext;

        public RestableAreaMoveSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            if (IsPlayerAvailable() && gameContext.playerEntity.hasResting)
            {
                GameEntity restableArea = gameContext.playerEntity.resting.restableArea as GameEntity;
                Vector3 playerPositions = gameContext.playerEntity.view.gameObject.transform.position;
                // The Position component stays the fixed start and only the view transform moves,
                // so the path is always measured from the same origin.
                Vector3 startPosition = restableArea.position.Value;
                Vector3 endPosition = startPosition + (Vector3)restableArea.restableArea.MoveVector;

                // Example: start x 0, MoveVector (4, 2) and player x 1 give a factor of 0.25 and
                // put the platform view at (1, 0.5). Vector3.Lerp clamps the factor to 0..1, so
                // the platform stays at its start while the player is behind it.
                float lerpFactor = (playerPositions.x - startPosition.x) / (endPosition.x - startPosition.x);
                restableArea.view.gameObject.transform.position = Vector3.Lerp(startPosition, endPosition, lerpFactor);
                ProtectPlayerFromFallingThroughPlatform(restableArea);

                // Removing Resting lets a later landing attach the player to a platform again.
                if (lerpFactor >= 1)
                {
                    restableArea.ReplaceRestableArea(restableArea.restableArea.MoveVector, true);
                    gameContext.playerEntity.RemoveResting();
                }
            }
        }

        private bool IsPlayerAvailable()
        {
            return gameContext.playerEntity != null && gameContext.playerEntity.hasView && !gameContext.playerEntity.isDead;
        }

        /// <summary>
        /// Only ever raises the player: its y becomes the larger of its own y and the platform's y,
        /// and x and z stay unchanged.
        /// </summary>
        private void ProtectPlayerFromFallingThroughPlatform(GameEntity restableArea)
        {
            // To avoid (unintentional) collision detection, we need to protect the player by lifting it up
            GameEntity player = gameContext.playerEntity;
            Transform playerTransform = player.view.gameObject.transform;
            Transform movingPlatformTransform = restableArea.view.gameObject.transform;

            float yPlatformPos = movingPlatformTransform.position.y;
            float yLiftedPosition = Mathf.Max(yPlatformPos, playerTransform.position.y);
            playerTransform.position = new Vector3(
                playerTransform.position.x,
                yLiftedPosition,
                playerTransform.position.z);
        }
    }
}
