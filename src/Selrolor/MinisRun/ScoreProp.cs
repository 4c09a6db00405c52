/*
 * Stores an integer score and, when enabled, adds it to the entity as a collectible score.
 * CollectibleProp adds the same component using an amount from its settings.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ScoreProp : AbstractProperty
    {
        public int Score;

        public ScoreProp()
        {
        }

        public ScoreProp(ScoreProp score)
        {
            IsEnabled = score.IsEnabled;
            Score = score.Score;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddCollectibleScore(Score);
            }
        }
    }
}
