/*
 * Whenever the stage parts queue changes, sums the segment lengths of every part index still in
 * the queue and stores the total on the world entity as the distance left to cover in the stage.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class WorldEndlessCalculateDistanceToCoverSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;

        public WorldEndlessCalculateDistanceToCoverSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessStagePartsQueue);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasEndlessStagePartsQueue;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var worldEntity = gameContext.worldEntity;

            var parts = worldEntity.endlessAvailableStageParts.Parts;
            var distance = CalculateDistance(worldEntity.endlessStagePartsQueue.PartsQueue, parts);

            worldEntity.ReplaceEndlessStageDistanceToCover(distance);
        }

        float CalculateDistance(Queue<int> queue, List<EndlessStagePartData> parts)
        {
            float summedDistance = 0f;

            // Enumerating a Queue does not dequeue, so the queue is left intact, and an empty
            // queue gives 0. Example: indices 0, 3 and 3, with lengths 10 and 25, give 10 + 25 +
            // 25 = 60.
            foreach (var partIndex in queue)
            {
                var part = parts[partIndex];
                summedDistance += part.SegmentLength;
            }

            return summedDistance;
        }
    }
}
