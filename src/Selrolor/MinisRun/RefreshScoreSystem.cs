/*
 * Pushes the world entity's score to every ScoreListener entity whenever a Score component is
 * added to or removed from a game entity.
 */
using Entitas;
using Entitas.Unity;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class RefreshScoreSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly IGroup<GameEntity> scoreListeners;

        public RefreshScoreSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            scoreListeners = gameContext.GetGroup(GameMatcher.ScoreListener);
        }

        protected override bool Filter(GameEntity entity)
        {
            // An entity whose Score was removed no longer has it, so a removal alone does not
            // refresh the listeners.
            return entity.hasScore;
        }

        protected override void Execute(System.Collections.Generic.List<GameEntity> entities)
        {
            // The value comes from the world entity, not from the triggering entities, and is sent
            // once per batch.
            int worldEntityScore = gameContext.worldEntity.score.Value;

            foreach (var e in scoreListeners.GetEntities())
            {
                e.scoreListener.listener.ScoreChanged(worldEntityScore);
            }
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Score.AddedOrRemoved());
        }
    }
}
