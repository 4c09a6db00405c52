/*
 * When an agent shot reaches its target, turns the target into candies, flags the shot as
 * destroyed, and spawns a pooled explosion effect at the target's position.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public partial class PlayerAbilityAgentChangeObstaclesSystem : ReactiveSystem<GameEntity>
    {
        private readonly List<CollectibleType> candiesToUse;
        private readonly GameContext gameContext;

        public PlayerAbilityAgentChangeObstaclesSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            // The candy list is fetched once at construction and the same list is handed to every
            // target.
            candiesToUse = LevelElementsHelper.GetCandyTypes();
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityShotTargetReached.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAbilityShotTargetReached && gameContext.playerEntity.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                entity.abilityShotTargetReached.Target.AddChangeIntoCandies(candiesToUse, Vector2.zero);

                // Only sets a flag and does not remove the shot entity here. Its target reference
                // is therefore still readable on the lines below.
                entity.isDestroyed = true;

                GameEntity smokeEntity = gameContext.CreateEntity();
                smokeEntity.AddAsset("AgentExplosionEffect");
                smokeEntity.isPoolable = true;
                // The target must still have a view with a GameObject, because the effect is
                // placed at its transform.
                smokeEntity.AddPosition(entity.abilityShotTargetReached.Target.view.gameObject.transform.position);
            }
        }
    }
}
