/*
 * At initialization, finds the scene's BackgroundOverlayBehaviour and attaches it to the in-game
 * background entity. If the scene has none, nothing is added.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class WorldBackgroundOverlayInitSystem : IInitializeSystem
    {
        readonly GameContext gameContext;

        public WorldBackgroundOverlayInitSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            BackgroundOverlayBehaviour bgOverlay = Object.FindObjectOfType<BackgroundOverlayBehaviour>();
            
            if (bgOverlay == null) 
            {
                return;
            }
            gameContext.ingameBgEntity.AddBgOverlay(bgOverlay);

        }
    }
}
