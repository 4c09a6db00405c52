/*
 * Keeps the collect-score daily mission in step with the run score. Initialize decides once
 * whether the mission is on, from the world's DailyMissionCollectScore component. After that, each
 * batch of collected entities that carry collectible data copies the world score into that
 * component, and DailyMissionResultSendSystem later reports it.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class DailyMissionCountScoreSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;

        private bool isMissionActive;

        public DailyMissionCountScoreSystem(Contexts contexts) : base(contexts.game)
        {
            this.gameContext = contexts.game;
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            isMissionActive = world.hasDailyMissionCollectScore;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Collected);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCollectibleData;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (isMissionActive)
            {
                CountScore(entities);
            }
        }

        /// <summary>
        /// Overwrites rather than adds, so the stored value is the world score as of the latest
        /// collection batch.
        /// </summary>
        private void CountScore(List<GameEntity> entities)
        {
            gameContext.worldEntity.dailyMissionCollectScore.score = gameContext.worldEntity.score.Value;
        }
    }
}
