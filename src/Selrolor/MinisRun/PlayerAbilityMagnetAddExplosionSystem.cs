/*
 * While a magnet run is active, spawns a poolable "MagnetoExplosion" effect for every
 * ObstacleDestroyed addition, positioned one unit to the right of that obstacle's recorded
 * collision point. Unlike the hamsterball effect, it is not marked movable.
 */
using System.Collections.Generic;
using Entitas;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityMagnetAddExplosionSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityMagnetAddExplosionSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.ObstacleDestroyed.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Both flags are needed, because isAbilityMagnetized stays true from setup onward,
            // even outside a run.
            return gameContext.playerEntity.isAbilityMagnetized && gameContext.playerEntity.isAbilityRun;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                var newEntity = gameContext.CreateEntity();
                newEntity.AddAsset("MagnetoExplosion");
                newEntity.AddPosition(entity.obstacleDestroyed.CollisionPoint + Vector3.right);
                newEntity.isPoolable = true;
            }
        }
    }
}
