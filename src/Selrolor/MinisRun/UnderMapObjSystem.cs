/*
 * Marks flying-away or dropping objects for destruction once they fall below the map. Each frame,
 * every such entity with a view has its height checked against SettingsSO.MinPositionY. At or
 * below that value the entity gets the Destroyed flag.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class UnderMapObjSystem : IExecuteSystem
    {
        private GameContext gameContext;
        private IGroup<GameEntity> flyingAwayObjects;

        public UnderMapObjSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            flyingAwayObjects = gameContext.GetGroup(GameMatcher.AnyOf(GameMatcher.FlyAway, GameMatcher.Dropping));
        }

        public void Execute()
        {
            foreach (GameEntity e in flyingAwayObjects.GetEntities())
            {
                if (e.hasView)
                {
                    // The first Collider found in the view's hierarchy, which may be on the root
                    // itself, gives the height; without one the root transform is used.
                    Collider collider = e.view.gameObject.GetComponentInChildren<Collider>();
                    Transform entityTransform = collider != null ? collider.transform : e.view.gameObject.transform;

                    if (entityTransform.position.y <= SettingsService.SettingsSO.MinPositionY)
                        e.isDestroyed = true;
                }
            }
        }
    }
}
