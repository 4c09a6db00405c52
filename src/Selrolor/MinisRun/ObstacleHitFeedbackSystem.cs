/*
 * For each CollisionFeedback input entity, it tells every obstacle-hit listener in the game
 * context to refresh its view.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public sealed class ObstacleHitFeedbackSystem : ReactiveSystem<InputEntity>
    {
        private GameContext gameContext;
        private IGroup<GameEntity> hitListeners;

        public ObstacleHitFeedbackSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
            // The group stays live, so listeners added after construction are included.
            hitListeners = gameContext.GetGroup(GameMatcher.ObstacleHitListener);
        }
        protected override bool Filter(InputEntity entity)
        {
            return entity.hasCollisionFeedback;
        }

        protected override ICollector<InputEntity> GetTrigger(Entitas.IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.CollisionFeedback);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var e in entities)
            {
                // GetEntities returns a snapshot array, and each listener is called once per
                // feedback entity; two hits in one frame mean two calls.
                foreach (var obstacle in hitListeners.GetEntities())
                {
                    obstacle.obstacleHitListener.listener.UpdateView();
                }
            }
        }
    }
}
