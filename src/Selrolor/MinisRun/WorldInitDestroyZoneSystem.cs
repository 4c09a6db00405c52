using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The destroy zone trails the world distance by DestroyZoneOffset. Every level element whose
    /// view falls behind it is flagged DestroyZoned and destroyed, which returns pooled views to
    /// their pool. The player and what travels with the camera or the player are left alone.
    /// </summary>
    public class WorldInitDestroyZoneSystem : IInitializeSystem, IExecuteSystem
    {
        readonly GameContext gameContext;
        IGroup<GameEntity> elements;

        public WorldInitDestroyZoneSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            elements = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Asset, GameMatcher.Position, GameMatcher.View));
        }

        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            if (world == null)
                return;

            float zoneX = world.world.Distance + SettingsService.SettingsSO.DestroyZoneOffset;
            foreach (GameEntity e in elements.GetEntities())
            {
                if (e.isPlayer || e.isCameraAttached || e.isPlayerAttached || e.isDestroyed)
                    continue;

                if (e.view.gameObject.transform.position.x < zoneX)
                {
                    e.isDestroyZoned = true;
                    e.isDestroyed = true;
                }
            }
        }
    }
}
