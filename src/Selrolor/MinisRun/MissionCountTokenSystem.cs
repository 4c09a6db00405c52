/*
 * Counts pickups of the current mission's token type and shows the new total. Initialize enables
 * the system only when the world has both MissionType and MissionCollect. After that, each batch
 * of collected entities with collectible data raises the world's missionCounter once for each
 * match. Every MissionUpdateListener then receives the counter together with the three star
 * thresholds.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class MissionCountTokenSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;
        /// <summary>
        /// The group stays live, so listeners registered after construction are still notified.
        /// </summary>
        private IGroup<GameEntity> missionListeners;

        private bool isMissionActive;

        public MissionCountTokenSystem(Contexts contexts) : base(contexts.game)
        {
            this.gameContext = contexts.game;
            missionListeners = gameContext.GetGroup(GameMatcher.MissionUpdateListener);
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            isMissionActive = world.hasMissionType && world.hasMissionCollect;
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCollectibleData;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Collected);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (isMissionActive)
            {
                CountTokens(entities);

                // Listeners are refreshed after every batch, even one with no matching token.
                RefreshUI();
            }
        }

        private void CountTokens(List<GameEntity> entities)
        {
            foreach (GameEntity e in entities)
            {
                // Example: three collected entities of which two match the token type raise the
                // counter by 2.
                if (e.collectibleData.Type == gameContext.worldEntity.missionCollect.TokenType)
                {
                    gameContext.worldEntity.missionCounter.Value++;
                }
            }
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
