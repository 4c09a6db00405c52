/*
 * Holds an integer world speed and, when enabled, adds a world-speed-change component with it. It
 * is one of TriggerProp's parts and adds blue to the trigger gizmo.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class SpeedChangeProp : AbstractProperty
    {
        public int Speed;

        public SpeedChangeProp()
        {
        }

        public SpeedChangeProp(SpeedChangeProp speedChange)
        {
            IsEnabled = speedChange.IsEnabled;
            Speed = speedChange.Speed;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddChangeWorldSpeed(Speed);
            }
        }
    }
}
