/*
 * When the current stage is set to any stage but the tunnel one (id -1), sets the world speed from
 * that stage's balancing data. It then requests a time-scale change toward the new speed divided
 * by the base speed.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessUpdateSpeedSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public WorldEndlessUpdateSpeedSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessCurrentStage.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessCurrentStage;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var worldEntity = gameContext.worldEntity;

            if (!worldEntity.endlessCurrentStage.StageId.Equals(-1))
            {
                var stageData = stateContext.balancingDataEntity.endlessStagesBalancingData.Map[worldEntity.endlessCurrentStage.StageId];
                // The delta uses the mission's old speed, so it has to be taken before the next
                // line overwrites it. Example: stage speed 12, old speed 10 and base speed 8 give
                // delta 2, stored speed 12 and a ratio of 1.5.
                var speedDelta = stageData.Worldspeed - worldEntity.missionData.MissionData.Worldspeed;

                // The cast drops any fraction, so 12.5 would be stored as 12, while the ratio and
                // the delta keep the full value.
                worldEntity.missionData.MissionData.Worldspeed = (int)stageData.Worldspeed;
                var speed = stageData.Worldspeed / SettingsService.SettingsSO.BaseSpeed;

                worldEntity.ReplaceChangeScaleTime(worldEntity.worldTimeScale.scale, speed, speedDelta, 0f, 0f);
            }
        }
    }
}
