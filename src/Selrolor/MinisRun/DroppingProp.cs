/*
 * Holds a drop delay and, when enabled, adds a dropping component with false as the first argument
 * and the delay as the second.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class DroppingProp : AbstractProperty
    {
        public float Delay;

        public DroppingProp()
        {
        }

        public DroppingProp(DroppingProp dropable)
        {
            IsEnabled = dropable.IsEnabled;
            Delay = dropable.Delay;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddDropping(false, Delay);
            }
        }
    }
}
