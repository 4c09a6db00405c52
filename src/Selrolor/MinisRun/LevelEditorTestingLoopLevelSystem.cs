using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Replays the level: when all elements are used up, a fresh copy is queued ahead of the
    /// player.
    /// </summary>
    public class LevelEditorTestingLoopLevelSystem : IInitializeSystem, IExecuteSystem
    {
        private readonly GameContext gameContext;
        private List<LevelElementData> levelElements;

        public LevelEditorTestingLoopLevelSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }
	
        public void Initialize()
        {
            // Copies are taken at start so later changes to the world's list do not alter the
            // template.
            levelElements = new List<LevelElementData>();
            foreach (var element in gameContext.worldEntity.world.levelElements)
            {
                levelElements.Add(new LevelElementData(element));
            }
        }

        public void Execute()
        {
            var world = gameContext.worldEntity;
            if (world.world.levelElements.Count <= 0)
            {
                var newElements = new List<LevelElementData>();
                foreach (var element in levelElements)
                {
                    var newElement = new LevelElementData(element);
                    // Places the repeat 30 units past the current distance; e.g. distance 500 and
                    // x 4 give 534.
                    newElement.Position.x += (world.world.Distance + 30);
                    newElements.Add(newElement);
                }
                gameContext.AddLevelElements(newElements);
            }
        }
    }
}
