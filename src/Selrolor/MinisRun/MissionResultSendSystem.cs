/*
 * When the level-end animation finishes, writes the mission outcome onto the player: the final
 * counter value and a star count from 0 to 3, rated against the world's thresholds.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class MissionResultSendSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        public MissionResultSendSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isLevelEndAnimationFinished;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.LevelEndAnimationFinished);
        }

        /// <summary>
        /// Runs once per batch, however many finished markers were collected. A world without
        /// thresholds, meaning no PvE mission was set up, produces no result.
        /// </summary>
        protected override void Execute(List<InputEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            GameEntity world = gameContext.worldEntity;

            if (world.hasMissionThresholds)
            {
                player.ReplaceMissionResult(world.missionCounter.Value, CalculateResult(world));
            }
        }

        /// <summary>
        /// Each threshold counts as reached when the counter equals or exceeds it. With thresholds
        /// 100/200/300, a counter of 200 gives 2 stars and 99 gives 0.
        /// </summary>
        int CalculateResult(GameEntity world)
        {
            int missionValue = world.missionCounter.Value;
            return (missionValue < world.missionThresholds.FirstStar) ? 0
            : (missionValue < world.missionThresholds.SecondStar) ? 1
            : (missionValue < world.missionThresholds.ThirdStar) ? 2
            : 3;
        }
    }
}
