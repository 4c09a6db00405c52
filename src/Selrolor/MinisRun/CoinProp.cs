/*
 * Stores a coin amount and, when enabled, adds it to the entity as a collectible coin value.
 * Copying duplicates the flag and the amount.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CoinProp : AbstractProperty
    {
        public int Coins;

        public CoinProp()
        {
        }

        public CoinProp(CoinProp coins)
        {
            IsEnabled = coins.IsEnabled;
            Coins = coins.Coins;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddCollectibleCoin(Coins);
            }
        }
    }
}
