using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Creates the world's pending level elements once they come within a screen ahead of the
    /// world distance, and takes them off the pending list. An empty list is what makes the
    /// endless and level-editor systems add the next part.
    /// </summary>
    public class WorldSpawnSystem : IExecuteSystem
    {
        /// <summary>
        /// As far ahead as the default destroy zone lies behind, so elements appear and vanish off
        /// screen.
        /// </summary>
        private const float SPAWN_DISTANCE = 20f;

        readonly GameContext gameContext;

        public WorldSpawnSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            if (world == null || world.world.levelElements == null)
                return;

            List<LevelElementData> pending = world.world.levelElements;
            float spawnLimit = world.world.Distance + SPAWN_DISTANCE;

            for (int i = 0; i < pending.Count;)
            {
                if (pending[i].Position.x <= spawnLimit)
                {
                    LevelElementData data = pending[i];
                    pending.RemoveAt(i);
                    gameContext.CreateLevelElement(data);
                }
                else
                {
                    i++;
                }
            }
        }
    }
}
