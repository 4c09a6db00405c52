/*
 * Sets the player's "SpecialRun" animator float to 2 when AbilityRun is added, and to 0 when it is
 * removed.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityRunAnimSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityRunAnimSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityRun.AddedOrRemoved());
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The collected list is only a signal; the state is read from the context's player
            // entity, so the float is set at most once per Execute.
            GameEntity playerEntity = gameContext.playerEntity;
            if (!playerEntity.isDead && playerEntity.hasView)
            {
                Animator animator = playerEntity.viewLinkAnimator.Component;
                // The same float is written by the special-run animation system with 1 or 0, so
                // whichever runs last decides it.
                animator.SetFloat("SpecialRun", playerEntity.isAbilityRun ? 2 : 0);
            }
        }
    }
}
