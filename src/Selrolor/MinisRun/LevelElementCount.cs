/*
 * Serializable pair of a collectible type and an integer count, as stored in the level and
 * stage-part count lists.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class LevelElementCount
    {
        public CollectibleType Type;
        public int Count;

        public LevelElementCount(CollectibleType type, int count)
        {
            Type = type;
            Count = count;
        }
    }
}
