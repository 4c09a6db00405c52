/*
 * Spawns obstacle-destroyed particles when the player runs into an obstacle. Each collision input
 * entity with both ends set is checked. Particles are made only if the player hit an obstacle that
 * is not a kill zone, is not indestructible, and has neither the skate nor the surfer ability. In
 * that case a new game entity with ObstacleDestoryedParticles at the collision point is created.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ShowParticlesOnPlayerObstacleCollisionSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        public ShowParticlesOnPlayerObstacleCollisionSystem(Contexts contexts) : base(contexts.input)
        {
            this.gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            return entity.hasCollision && entity.collision.to != null && entity.collision.from != null;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.Collision);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (InputEntity entity in entities)
            {
                GameEntity collisionFrom = entity.collision.from;
                GameEntity collisionTo = entity.collision.to;
                GameEntity player = gameContext.playerEntity;
                // Counts as indestructible only with plain invulnerability; a size increase,
                // speed-up or ability run makes particles appear even while invulnerable.
                bool isPlayerIndestructible = player.hasInvulnerability && !player.hasSizeIncreased && !player.hasSpeedUp && !player.isAbilityRun;
                bool isRaccoon = !player.hasAbilitySkate && !player.hasAbilitySurfer;

                if (collisionFrom.isPlayer && collisionTo.isObstacle && !collisionTo.isKillZone && !isPlayerIndestructible && isRaccoon)
                {
                    // Shifted one unit to the right in x; the Vector2 cast drops z.
                    gameContext.CreateEntity().AddObstacleDestoryedParticles(
                        (Vector2)(entity.collision.collisionPoint + Vector3.right)
                    );
                }
            }
        }
    }
}
