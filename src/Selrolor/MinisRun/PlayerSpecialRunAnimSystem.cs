/*
 * Sets the player's animator floats when SpecialRun is added or removed. Turning it on sets
 * "SpecialRun" to 1 and randomly picks 0 or 1 for "RunAnim"; turning it off sets both back to 0.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerSpecialRunAnimSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerSpecialRunAnimSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.SpecialRun.AddedOrRemoved());
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            if (!playerEntity.isDead && playerEntity.hasView)
            {
                Animator animator = playerEntity.viewLinkAnimator.Component;
                // Filter keeps only player entities, so the loop normally writes once. With
                // several entries, the last one's state wins.
                foreach(GameEntity entity in entities)
                {
                    if (entity.isSpecialRun)
                    {
                        animator.SetFloat("SpecialRun", 1);
                        // Rounding Range(0f, 1f) gives 0 or 1 with roughly equal chance, which
                        // picks one of two run variants.
                        animator.SetFloat("RunAnim", Mathf.Round(UnityEngine.Random.Range(0f, 1f)));
                    }
                    else
                    {
                        // Resetting RunAnim here also cancels any wave started by the regular
                        // run-animation system.
                        animator.SetFloat("SpecialRun", 0);
                        animator.SetFloat("RunAnim", 0);
                    }
                }
            }
        }
    }
}
