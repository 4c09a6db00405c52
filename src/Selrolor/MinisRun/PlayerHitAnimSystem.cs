using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Plays the hit animation on each collision feedback and picks the low or high variant from
    /// the touch point.
    /// </summary>
    public class PlayerHitAnimSystem : ReactiveSystem<InputEntity>
    {
        private GameContext gameContext;

        public PlayerHitAnimSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasCollisionFeedback;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.CollisionFeedback);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            if (playerEntity.hasView && !playerEntity.isDead)
            {
                Animator playerAnimator = playerEntity.viewLinkAnimator.Component;

                foreach (var e in entities)
                {
                    playerAnimator.SetTrigger("HitObstacle");
                    // HittingAnim is 0 for a low touch point and 1 otherwise.
                    playerAnimator.SetFloat("HittingAnim", e.collisionFeedback.TouchPointIsLow ? 0 : 1);
                }
            }
        }
    }
}
