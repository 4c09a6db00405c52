/*
 * Counts obstacles sent flying during a destroy-obstacles mission and shows the new total.
 * Initialize enables the system only when the world's mission type is Destroy_Obstacles. Each
 * batch of entities that just gained FlyAway adds its size to missionCounter. Every
 * MissionUpdateListener then receives the counter and the three star thresholds.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class MissionDestroyObstaclesSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;
        private IGroup<GameEntity> missionListeners;

        private bool isMissionActive;

        public MissionDestroyObstaclesSystem(Contexts contexts) : base(contexts.game)
        {
            this.gameContext = contexts.game;
            missionListeners = gameContext.GetGroup(GameMatcher.MissionUpdateListener);
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            // Read once, so a mission type set after Initialize does not turn counting on.
            isMissionActive = world.hasMissionType && world.missionType.Type == MissionType.Destroy_Obstacles;
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isFlyAway;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Added() means an entity counts when FlyAway is added, not on every frame while it
            // keeps it.
            return context.CreateCollector(GameMatcher.FlyAway.Added());
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (isMissionActive)
            {
                CountObstacles(entities);

                RefreshUI();
            }
        }

        private void CountObstacles(List<GameEntity> entities)
        {
            // Adds the batch size, e.g. 3 entities gaining FlyAway in one frame add 3.
            gameContext.worldEntity.missionCounter.Value += entities.Count;
        }

        private void RefreshUI()
        {
            foreach (GameEntity e in missionListeners.GetEntities())
            {
                IMissionUpdateListener listener = e.missionUpdateListener.listener;
                GameEntity world = gameContext.worldEntity;
                listener.OnMissionUpdate(world.missionCounter.Value, world.missionThresholds.FirstStar, world.missionThresholds.SecondStar, world.missionThresholds.ThirdStar);
            }
        }
    }
}
