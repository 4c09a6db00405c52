/*
 * On the endless-elements-empty flag, advances to the next stage part: it dequeues the next part
 * index, makes it the current part and appends the part just finished to the stage's completed
 * parts.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class WorldEndlessTakeNewPartSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;

        public WorldEndlessTakeNewPartSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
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
            var worldEntity = gameContext.worldEntity;

            var previousSelectedIndex = worldEntity.endlessCurrentPart.PartIndex;
            // Dequeue throws on an empty queue, so the flag must not fire after the stage's last
            // part has been taken.
            var newSelectedIndex = worldEntity.endlessStagePartsQueue.PartsQueue.Dequeue();

            worldEntity.ReplaceEndlessCurrentPart(newSelectedIndex);
            // The previous index was read before the replace; reading it afterwards would record
            // the new part as completed.
            worldEntity.endlessCompletedPartsInStage.Parts.Add(previousSelectedIndex);
        }
    }
}
