/*
 * When enabled, adds a level-end component carrying the distance to finish. New instances start at
 * 28, and copying duplicates both the flag and the distance.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class LevelEndProp : AbstractProperty
    {
        public float DistanceToFinish = 28f;

        public LevelEndProp()
        {
        }

        public LevelEndProp(LevelEndProp levelEnd)
        {
            IsEnabled = levelEnd.IsEnabled;
            DistanceToFinish = levelEnd.DistanceToFinish;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddLevelEnd(DistanceToFinish);
            }
        }
    }
}
