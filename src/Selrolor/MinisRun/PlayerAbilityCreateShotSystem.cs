/*
 * Turns each ObstacleInAbilityRange entity into a projectile: one new poolable entity per
 * collected entity, carrying the shooting asset name, the player's shot speed and the obstacle as
 * target, placed at the player's position offset by (1.5, 1.2, 0). The move and rotate shot
 * systems then act on the AbilityShot component added here.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityCreateShotSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityCreateShotSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.ObstacleInAbilityRange.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            // Shots are only made while the player has a shooting ability and is alive; that state
            // is read from the player, not from the collected entity.
            return entity.hasObstacleInAbilityRange && playerEntity.hasAbilityShooting && !playerEntity.isDead;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var rangeEntity in entities)
            {
                GameEntity player = gameContext.playerEntity;

                var entity = gameContext.CreateEntity();
                entity.isAbilityLookAtTarget = player.abilityShooting.LookAtTarget;
                entity.AddAsset(player.abilityShooting.ShootingElementName);
                entity.isPoolable = true;
                entity.AddAbilityShot(player.abilityShooting.Speed,
                    rangeEntity.obstacleInAbilityRange.Obstacle);
                entity.AddPosition(gameContext.playerEntity.view.gameObject.transform.position +
                                   new Vector3(1.5f, 1.2f));
            }
        }
    }
}
