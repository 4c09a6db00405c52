/*
 * Counts obstacles destroyed during a run for the destroy-obstacles daily mission. The mission
 * counts as active only if DailyMissionInitSystem added DailyMissionDestroyObstacle to the world
 * before this Initialize. Each batch of entities that gained Erupt or ChangeIntoCandies then
 * raises that component's Value, which DailyMissionResultSendSystem adds to saved progress.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class DailyMissionDestroyObstaclesSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;

        private bool isMissionActive;

        public DailyMissionDestroyObstaclesSystem(Contexts contexts) : base(contexts.game)
        {
            this.gameContext = contexts.game;
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            isMissionActive = world.hasDailyMissionDestroyObstacle;
        }

        /// <summary>
        /// Checked again at execution time, since a component may have been removed after the
        /// collector caught the entity.
        /// </summary>
        protected override bool Filter(GameEntity entity)
        {
            return entity.isErupt || entity.hasChangeIntoCandies;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnyOf(
                GameMatcher.Erupt,
                GameMatcher.ChangeIntoCandies
            ));
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (isMissionActive)
            {
                CountObstacles(entities);
            }
        }

        private void CountObstacles(List<GameEntity> entities)
        {
            // An entity counts once per batch even if it gained both components, because a
            // collector holds each entity only once.
            gameContext.worldEntity.dailyMissionDestroyObstacle.Value += entities.Count;
        }
    }
}
