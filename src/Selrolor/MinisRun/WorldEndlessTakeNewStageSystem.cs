/*
 * Chooses the next endless stage when the world's level elements run out and the current stage has
 * used up its parts. GetNewStageId gives the candidate: stage 0 during the tutorial, stage 1 on
 * the initial batch, a stored next stage if there is one, and otherwise current plus one plus the
 * difficulty level, capped at the highest balancing key. ShouldTunnelStageAppear then puts stage
 * -1 after any regular stage other than 1 and stores the candidate as the next stage. The chosen
 * stage's data, previous id and current id go to the world, and the completed-parts list is
 * emptied.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class WorldEndlessTakeNewStageSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public WorldEndlessTakeNewStageSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessLevelElementsEmpty);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isEndlessLevelElementsEmpty;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (!IsStageFinished())
                return;

            GameEntity world = gameContext.worldEntity;
            Dictionary<int, EndlessStagesBalancingData> stagesMap = stateContext.balancingDataEntity.endlessStagesBalancingData.Map;

            // Linq Max throws InvalidOperationException on an empty balancing map.
            int maxStageId = stagesMap.Keys.Max();
            int newStageId = GetNewStageId(maxStageId);

            // Returns early when the candidate equals the current stage below the highest key; at
            // the highest key the same stage is taken again, e.g. current 7 with max 7.
            if (!world.isEndlessInitial && world.endlessCurrentStage.StageId == newStageId && newStageId < maxStageId)
                return;

            newStageId = ShouldTunnelStageAppear(newStageId);

            // The map must also contain keys -1 and 0 whenever those stages are chosen.
            EndlessStagesBalancingData stageBalancing = stagesMap[newStageId];
            // The world must already hold the dictionary from WorldEndlessLoadStagesSystem, and it
            // must contain this level id.
            EndlessStageData stageData = world.endlessStageDataDictionary.Map[stageBalancing.Levelid];

            world.endlessCompletedPartsInStage.Parts.Clear();
            world.ReplaceEndlessCurrentStageData(stageData);
            // The previous stage is written before the current one is replaced, so it captures the
            // outgoing id.
            world.ReplaceEndlessPrevStage(world.endlessCurrentStage.StageId);
            world.ReplaceEndlessCurrentStage(newStageId);
        }

        private bool IsStageFinished()
        {
            GameEntity world = gameContext.worldEntity;

            if (world.isEndlessInitial)
                return true;

            int stageLength = world.endlessStageLength.Length;
            int completedParts = world.endlessCompletedPartsInStage.Parts.Count;

            // A stage is finished once completed parts reach its length, e.g. length 3: with 2
            // parts, 3 > 3 is false; with 3 parts, 4 > 3 is true.
            return completedParts + 1 > stageLength;
        }

        private int ShouldTunnelStageAppear(int newStageId)
        {
            GameEntity world = gameContext.worldEntity;

            // Outside the initial batch, any stage other than 1 or -1 is followed by -1. For
            // example, leaving stage 4 stores candidate 6 and returns -1; from -1 the stored 6 is
            // taken and then cleared.
            if (!world.isEndlessInitial && world.endlessCurrentStage.StageId != 1 && world.endlessCurrentStage.StageId != -1)
            {
                world.ReplaceEndlessNextStage(newStageId);
                return -1;
            }

            if (world.hasEndlessNextStage)
                world.RemoveEndlessNextStage();

            return newStageId;
        }

        private int GetNewStageId(int maxStageId)
        {
            GameEntity world = gameContext.worldEntity;
            int currentStageId = world.endlessCurrentStage.StageId;

            // Tutorial takes precedence over the initial flag, since both are set together at
            // startup.
            if (world.isEndlessTutorial)
                return 0;

            if (world.isEndlessInitial)
                return 1;

            if (world.hasEndlessNextStage)
                return world.endlessNextStage.StageId;

            // For example, current 2 at difficulty level 1 with max 10 gives 4, while current 9
            // gives min(11, 10) = 10.
            return Mathf.Min(currentStageId + 1 + world.difficulty.CurrentLevel, maxStageId);
        }
    }
}
