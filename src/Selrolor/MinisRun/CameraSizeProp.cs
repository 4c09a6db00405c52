/*
 * Holds a camera size value and, when enabled, adds a camera-size-change trigger carrying that
 * value to the entity. When disabled it writes nothing, and copying duplicates both the flag and
 * the value.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CameraSizeProp : AbstractProperty
    {
        public float Value;

        public CameraSizeProp()
        {
        }

        public CameraSizeProp(CameraSizeProp cameraSize)
        {
            IsEnabled = cameraSize.IsEnabled;
            Value = cameraSize.Value;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddChangeCameraSizeTrigger(Value);
            }
        }
    }
}
