/*
 * When Flying is added to a live player entity, makes the player's Rigidbody2D kinematic and stops
 * it. Physics then no longer moves the player, and flying motion comes from direct transform
 * changes such as PlayerFlyUpSystem's.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerStartFlyingSystem : ReactiveSystem<GameEntity> {

        private readonly GameContext gameContext;
        
        public PlayerStartFlyingSystem (Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.Flying.Added());
        }

        protected override bool Filter (GameEntity entity) {
            return entity.isPlayer && !entity.isDead;
        }
        
        protected override void Execute (List<GameEntity> entities) {

            var player = gameContext.playerEntity;

            // The player is fetched from the context rather than from the batch, so it is changed
            // once per batch.
            var rigidbody = player.viewLinkRigidbody2D.Component;

            rigidbody.isKinematic = true;
            rigidbody.velocity = Vector2.zero;
        }
    }
}
