/*
 * Whenever a ColliderSize component is added or replaced on any game entity, copies the player's
 * ColliderSize onto the main trigger collider of the player's colliders holder. Only the vertical
 * offset and height change; the x offset and width keep their values.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerChangeColliderSystem : ReactiveSystem<GameEntity> {

        private readonly GameContext gameContext;
        
        public PlayerChangeColliderSystem (Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger (IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.ColliderSize);
        }

        protected override bool Filter (GameEntity entity) {
            var player = gameContext.playerEntity;
            // The filter checks the player rather than the triggering entity, so the batch runs
            // only once the player has both the holder link and a ColliderSize.
            return player != null && player.hasPlayerCollidersHolderViewLink && player.hasColliderSize;
        }

        protected override void Execute (List<GameEntity> entities) {
            var player = gameContext.playerEntity;

            // The main trigger collider is treated as a BoxCollider2D.
            BoxCollider2D playerCollider =
                player.playerCollidersHolderViewLink.Component.MainTriggerCollider as BoxCollider2D;

            playerCollider.offset = new Vector2(playerCollider.offset.x, player.colliderSize.OffsetY);
            playerCollider.size = new Vector2(playerCollider.size.x, player.colliderSize.SizeY);
        }
    }                  
}
