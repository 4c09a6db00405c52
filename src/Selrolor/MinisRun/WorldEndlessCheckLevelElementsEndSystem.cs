/*
 * Polls every frame and raises the endless-elements-empty flag once the world has no level
 * elements left and stage data is present; the systems reacting to that flag take and lay out the
 * next part.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class WorldEndlessCheckLevelElementsEndSystem : IExecuteSystem
    {
        readonly GameContext gameContext;

        public WorldEndlessCheckLevelElementsEndSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            var worldEntity = gameContext.worldEntity;

            if (worldEntity.world.levelElements.Count > 0 || !worldEntity.hasEndlessStageDataDictionary)
                return;

            worldEntity.isEndlessLevelElementsEmpty = true;
        }
    }
}
