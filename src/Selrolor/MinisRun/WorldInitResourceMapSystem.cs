using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Gives the world the empty map of loaded prefabs by asset name, which the view systems fill
    /// and read so that each asset is loaded once.
    /// </summary>
    public class WorldInitResourceMapSystem : IInitializeSystem
    {
        readonly GameContext gameContext;

        public WorldInitResourceMapSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            if (world.hasLoadedResources)
                return;

            world.AddLoadedResources(new Dictionary<string, GameObject>());
        }
    }
}
