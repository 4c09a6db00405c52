/*
 * Each frame, tests every obstacle against a circle around the player and reports the ones newly
 * inside it. The circle's centre is shifted along x by the range component's offset, and the test
 * compares squared distances, which avoids a square root. Each hit gets one ObstacleInAbilityRange
 * entity, which the shot creation system reacts to, and is marked isInAbilityRange so it is
 * reported only once.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityFindObstaclesInRangeSystem : IExecuteSystem
    {
        private readonly GameContext gameContext;
        private readonly IGroup<GameEntity> obstacles;

        public PlayerAbilityFindObstaclesInRangeSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            obstacles = gameContext.GetGroup(GameMatcher.Obstacle);
        }

        public void Execute()
        {
            if (!gameContext.playerEntity.hasAbilityObstacleRange)
            {
                return;
            }

            GameEntity player = gameContext.playerEntity;
            if (player.isDead)
            {
                return;
            }

            if (!player.hasView)
            {
                return;
            }

            Transform playerTransform = player.view.gameObject.transform;
            float range = player.abilityObstacleRange.Radius;
            float offset = player.abilityObstacleRange.OffsetFromCenter;

            foreach (var entity in obstacles.GetEntities())
            {
                if (!entity.hasView)
                {
                    continue;
                }

                if (entity.isFlyAway) continue;
                if (entity.isInAbilityRange) continue;

                Transform entityTransform = entity.view.gameObject.transform;
                // Example: a player at (0, 0) with offset 2 and radius 3 puts the centre at (2,
                // 0); an obstacle at (4, 1) gives 4 + 1 = 5 < 9 and is in range. Points exactly on
                // the edge are excluded.
                Vector2 a = new Vector2(playerTransform.position.x + offset, playerTransform.position.y);
                float xDiff = entityTransform.position.x - a.x;
                float yDiff = entityTransform.position.y - a.y;
                bool isInRange = xDiff * xDiff + yDiff * yDiff < range * range;

                if (isInRange)
                {
                    GameEntity newEntity = gameContext.CreateEntity();
                    newEntity.AddObstacleInAbilityRange(entity);
                    newEntity.isDestroyed = true;
                    entity.isInAbilityRange = true;
                }
            }
        }
    }
}
