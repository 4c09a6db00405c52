/*
 * Drives the score mission. Whenever the world's Score component changes, it copies the score into
 * the mission counter and passes it, with the three star thresholds, to every mission-update
 * listener. The system stays inert unless Initialize found a Get_Score mission on the world.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class MissionScoreSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;
        private IGroup<GameEntity> missionListeners;
        private bool isMissionActive;

        public MissionScoreSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            missionListeners = gameContext.GetGroup(GameMatcher.MissionUpdateListener);
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            // Evaluated only once, so the world's mission type must already be set when this runs.
            // A missing type leaves the system inactive for the whole run.
            isMissionActive = world.hasMissionType && world.missionType.Type == MissionType.Get_Score;
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasWorld;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Collects entities whose Score component is added or replaced. The filter below keeps
            // only the world entity.
            return context.CreateCollector(GameMatcher.Score);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (isMissionActive)
            {
                RefreshUI();
            }
        }

        private void RefreshUI()
        {
            foreach (GameEntity entity in missionListeners.GetEntities())
            {
                IMissionUpdateListener component = entity.missionUpdateListener.listener;

                GameEntity world = gameContext.worldEntity;

                int newScore = world.score.Value;

                // The counter mirrors the raw score, so MissionResultSendSystem rates the final
                // score directly against the thresholds.
                world.ReplaceMissionCounter(newScore);
                component.OnMissionUpdate(newScore,
                    world.missionThresholds.FirstStar,
                    world.missionThresholds.SecondStar,
                    world.missionThresholds.ThirdStar);
            }
        }
    }
}
