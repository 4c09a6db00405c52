/*
 * When the endless-elements-empty flag is added while the world is still initial, builds a row of
 * ten enabled platforms ending just left of x = 0 and adds them to the game context as one batch
 * of level elements.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class WorldEndlessAddInitialPlatformsSystem : ReactiveSystem<GameEntity>
    {
        const float PLATFORM_HALF_WIDTH = 1.56f;

        private readonly GameContext gameContext;
        float generationOffset;
        
        public WorldEndlessAddInitialPlatformsSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessLevelElementsEmpty.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Checks the world entity's initial flag rather than the collected entity, so the row
            // is built only while the run is still initial.
            return gameContext.worldEntity.isEndlessInitial;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            List<LevelElementData> levelElements = new List<LevelElementData>();

            // Counting i down from 9 lists platforms left to right: i = 9 gives x = -1.56 - 28.08
            // = -29.64 and i = 0 gives -1.56. The 3.12 step is twice the half width, so
            // neighbouring platforms touch.
            for (int i = 9; i >= 0; i--)
            {
                var data = new LevelElementData
                {
                    AssetName = "Platform",
                    Platform = { IsEnabled = true },
                    Position = new Vector3(-PLATFORM_HALF_WIDTH - i * 3.12f, -4.92f)
                };

                levelElements.Add(data);
            }

            gameContext.AddLevelElements(levelElements);
        }
    }
}
