/*
 * Each time the endless-elements-empty flag fires, copies the level elements of the current stage
 * part and adds them to the game context. Unless the world is initial, it first shifts them right
 * by the running generation offset. It records where the part starts on the world entity, keeping
 * the record for the part before, then advances the offset by the part's segment length so the
 * next part follows it.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessAddNewLevelElementsSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;
        /// <summary>
        /// Sum of the segment lengths of parts generated so far; it grows on every run, initial
        /// ones included.
        /// </summary>
        float generationOffset;

        List<LevelElementData> levelElements;

        public WorldEndlessAddNewLevelElementsSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
            levelElements = new List<LevelElementData>();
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
            levelElements.Clear();

            var worldEntity = gameContext.worldEntity;
            // Reads whatever index endlessCurrentPart holds when this runs; the take-new-part
            // system replaces that index on the same flag.
            var partIndex = worldEntity.endlessAvailableStageParts.Parts[worldEntity.endlessCurrentPart.PartIndex];

            foreach (var data in partIndex.LevelElements)
            {
                var element = new LevelElementData(data);

                // Each new element is built from the part's template element, and only that new
                // element is shifted.
                if (!worldEntity.isEndlessInitial)
                    element.Position.x += generationOffset;

                levelElements.Add(element);
            }

            SetPartDistance(generationOffset, worldEntity.endlessCurrentPart.PartIndex, gameContext.worldEntity.endlessCurrentStage.StageId);

            // Example: with offset 0 and a part of length 20, distance 0 is recorded and the
            // offset becomes 20, so the next part's elements start 20 units further right.
            generationOffset += partIndex.SegmentLength;

            gameContext.AddLevelElements(levelElements);
        }

        void SetPartDistance(float distance, int id, int stageId)
        {
            var worldEntity = gameContext.worldEntity;
            // The outgoing current record is copied into the previous one before it is
            // overwritten, so once two parts exist the world entity holds both of the last two
            // part starts.
            if (worldEntity.hasEndlessCurrentPartDistance)
                worldEntity.ReplaceEndlessPreviousPartDistance(worldEntity.endlessCurrentPartDistance.Distance, worldEntity.endlessCurrentPartDistance.Id, worldEntity.endlessCurrentPartDistance.levelId);

            worldEntity.ReplaceEndlessCurrentPartDistance(distance, id, GetCurrentStageName(stageId));
        }

        string GetCurrentStageName(int id)
        {
            return stateContext.balancingDataEntity.endlessStagesBalancingData.Map[id].Levelid;
        }
    }
}
