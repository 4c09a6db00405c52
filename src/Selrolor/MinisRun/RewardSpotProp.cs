/*
 * When enabled, sets the entity's reward-spot flag. It never clears the flag, unlike
 * CollectibleProp, which assigns the flag from its settings.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class RewardSpotProp : AbstractProperty
    {
        public RewardSpotProp()
        {
        }

        public RewardSpotProp(RewardSpotProp rewardSpot)
        {
            IsEnabled = rewardSpot.IsEnabled;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isRewardSpot = true;
            }
        }
    }
}
