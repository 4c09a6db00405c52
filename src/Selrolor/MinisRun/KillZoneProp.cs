/*
 * When enabled, flags the entity as both an obstacle and a kill zone. It is one of TriggerProp's
 * parts, and LevelElement's trigger gizmo adds red for it.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class KillZoneProp : AbstractProperty
    {
        public KillZoneProp()
        {
        }

        public KillZoneProp(KillZoneProp killZone)
        {
            IsEnabled = killZone.IsEnabled;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isObstacle = true;
                entity.isKillZone = true;
            }
        }
    }
}
