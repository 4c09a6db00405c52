/*
 * When a non-poolable player entity receives its view, it fires that entity's configured initial
 * animator trigger, if the entity has one.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;


namespace Selrolor.MinisRun
{
    public class PlayerSpawnInitialTriggerSystem : ReactiveSystem<GameEntity>
    {
        public PlayerSpawnInitialTriggerSystem(Contexts contexts) : base(contexts.game)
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
                if(entity.hasInitialTrigger)
                {
                    // The view-linked Animator is assumed to exist once the view is added;
                    // entities without InitialTrigger are skipped.
                    Animator animator = entity.viewLinkAnimator.Component;
                    animator.SetTrigger(entity.initialTrigger.TriggerName);
                }
            }
        }
    }
}
