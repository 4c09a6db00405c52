/*
 * Holds a float speed and, when enabled, adds speed data to the entity. CollectibleProp applies it
 * after its settings-driven components.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class SpeedProp : AbstractProperty
    {
        public float Speed;

        public SpeedProp()
        {
        }

        public SpeedProp(SpeedProp speed)
        {
            IsEnabled = speed.IsEnabled;
            Speed = speed.Speed;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddSpeedData(Speed);
            }
        }
    }
}
