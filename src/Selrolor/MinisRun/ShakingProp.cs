/*
 * Holds a shake interval and a shake strength and, when enabled, adds a shaking component with
 * both. PlatformProp nests one of these as its Shakeable behaviour.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ShakingProp : AbstractProperty
    {
        public float Interval;
        public float Strength;

        public ShakingProp()
        {
        }

        public ShakingProp(ShakingProp shaking)
        {
            IsEnabled = shaking.IsEnabled;
            Interval = shaking.Interval;
            Strength = shaking.Strength;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddShaking(Interval, Strength);
            }
        }
    }
}
