/*
 * Reacts to collision entities in the input context while a hamsterball run is active and spawns
 * an explosion effect for each player-to-obstacle hit, ignoring kill-zone obstacles. The effect is
 * a poolable, movable entity placed one unit to the right of the collision point; the obstacle
 * itself is not changed here.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityHamsterballDestroyObstacleSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityHamsterballDestroyObstacleSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            // Both collision ends must exist, and the player must be mid-run with the hamsterball
            // component; otherwise the collision is dropped.
            return entity.hasCollision && entity.collision.to != null && entity.collision.from != null &&
                   playerEntity.isAbilityRun && playerEntity.hasAbilityHamsterball;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.Collision);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var entity in entities)
            {
                var collisionFrom = entity.collision.from;
                var collisionTo = entity.collision.to;
                if (collisionFrom.isPlayer && collisionTo.isObstacle && !collisionTo.isKillZone)
                {
                    var newEntity = gameContext.CreateEntity();
                    newEntity.AddAsset("HankExplosionEffect");
                    newEntity.AddPosition(entity.collision.collisionPoint + Vector3.right);
                    newEntity.isMovable = true;
                    newEntity.isPoolable = true;
                }
            }
        }
    }
}
