/*
 * When a non-poolable player entity receives its view, it copies the main trigger collider and the
 * main collider from the view's collider holder into entity components.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerSpawnMainColliderSystem : ReactiveSystem<GameEntity>
    {
        public PlayerSpawnMainColliderSystem(Contexts contexts) : base(contexts.game)
        { }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.View.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPoolable == false && entity.isPlayer;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities) 
            {
                // Replace is used so a repeated view assignment overwrites the old references
                // instead of throwing on a duplicate add.
                entity.ReplaceMainTriggerCollider(entity.playerCollidersHolderViewLink.Component.MainTriggerCollider);
                entity.ReplaceMainCollider(entity.playerCollidersHolderViewLink.Component.MainCollider);
            }
        }
    }
}
