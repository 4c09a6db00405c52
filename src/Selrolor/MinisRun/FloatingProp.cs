/*
 * Carries bobbing parameters: amplitude, speed, offset and a local-timer flag. When enabled it
 * adds a floating component built from them. Obstacle, platform and collectible properties each
 * nest one of these.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class FloatingProp : AbstractProperty
    {
        public float Amplitude;
        public float Speed;
        public float Offset;
        public bool HasLocalTimer;

        public FloatingProp()
        {
        }

        public FloatingProp(FloatingProp floatable)
        {
            IsEnabled = floatable.IsEnabled;
            Amplitude = floatable.Amplitude;
            Speed = floatable.Speed;
            Offset = floatable.Offset;
            HasLocalTimer = floatable.HasLocalTimer;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                // The last two arguments are always zero here and do not come from the stored
                // data.
                entity.AddFloating(Amplitude, Speed, Offset, HasLocalTimer, 0, 0);
            }
        }
    }
}
