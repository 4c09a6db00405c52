/*
 * When the current stage data changes, builds the stage's queue of indices into the
 * available-parts list. The queue holds an optional Start part, then one part for each entry of
 * the stage's difficulty sequence, then an optional End part, each picked at random among the
 * matching parts. The queue and its length go onto the world entity, where other systems dequeue
 * from it and sum it.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessDefinePartsQueueSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;

        public WorldEndlessDefinePartsQueueSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessCurrentStageData);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessCurrentStageData;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var worldEntity = gameContext.worldEntity;

            // Assumes endlessAvailableStageParts already holds this stage's parts, since the
            // stored indices point into that list.
            var stageData = stateContext.balancingDataEntity.endlessStagesBalancingData.Map[worldEntity.endlessCurrentStage.StageId];

            var partsToUse = worldEntity.endlessAvailableStageParts.Parts;
            var difficultySequence = FilterSequenceIfTutorialRequiresThat(stageData.Difficultysequence);

            var partsQueue = DefinePartsToUse(difficultySequence, partsToUse, worldEntity.endlessCurrentStage.StageId);

            // The length counts the Start and End parts too: a sequence of 3 with both special
            // parts found gives 5.
            worldEntity.ReplaceEndlessStageLength(partsQueue.Count);
            worldEntity.ReplaceEndlessStagePartsQueue(partsQueue);
        }

        int[] FilterSequenceIfTutorialRequiresThat(int[] currentDifficultySequence)
        {
            // For stage 0 only one difficulty is kept, the one at the saved progress index, so
            // that value must be a valid index into the sequence.
            if (gameContext.worldEntity.endlessCurrentStage.StageId.Equals(0))
            {
                var customEntities = stateContext.GetEntitiesWithName("TutorialIngameSaveProgress");
                var customEntity = customEntities.SingleEntity();

                return new int[1] { currentDifficultySequence[customEntity.integer.Amount] };
            }

            return currentDifficultySequence;
        }

        Queue<int> DefinePartsToUse(int[] difficultySequence, List<EndlessStagePartData> partsToUse, int stageId)
        {
            Queue<int> queue = new Queue<int>();
            int sequenceLength = difficultySequence.Length;

            AddSpecialPartWithType(queue, partsToUse, StagePartType.Start);

            for (int i = 0; i < sequenceLength; i++)
            {
                var partsWithCurrentDifficulty = EndlessHelper.GetStagePartsWithDifficulty(partsToUse, difficultySequence[i], StagePartType.Normal);

                if (partsWithCurrentDifficulty.Count == 0)
                {
                    Debug.LogError($"Couldnt find part difficulty with {difficultySequence[i]}. Check the part data {stageId}.");
                    // When no Normal part has the wanted difficulty, the error is logged and a
                    // part from the whole list is used instead, possibly a Start or End one.
                    queue.Enqueue(partsToUse.IndexOf(partsToUse[Random.Range(0, partsToUse.Count)]));
                }
                else
                {
                    // Random.Range with ints excludes the upper bound, so picks run from 0 to
                    // Count - 1. IndexOf returns the first match, so a part listed twice always
                    // maps to its first index.
                    queue.Enqueue(partsToUse.IndexOf(partsWithCurrentDifficulty[Random.Range(0, partsWithCurrentDifficulty.Count)]));
                }
            }

            AddSpecialPartWithType(queue, partsToUse, StagePartType.End);

            return queue;
        }

        void AddSpecialPartWithType(Queue<int> queue, List<EndlessStagePartData> partsToUse, StagePartType type)
        {
            // If no part has the type, nothing is enqueued and the queue simply lacks that special
            // part.
            var startParts = partsToUse.FindAll(part => part.Type.Equals(type));
            if (startParts.Count > 0)
            {
                var part = startParts[Random.Range(0, startParts.Count)];
                var partIndex = partsToUse.IndexOf(part);
                queue.Enqueue(partIndex);
            }
        }
    }
}
