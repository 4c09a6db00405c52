/*
 * When enabled, gives the entity chest data with the stored rarity and flags it as not
 * magnetizing. CollectibleProp makes the same two writes for collectible types whose settings mark
 * them as chests.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class ChestProp : AbstractProperty
    {
        public Rarity Rarity;

        public ChestProp()
        {
        }

        public ChestProp(ChestProp chest)
        {
            IsEnabled = chest.IsEnabled;
            Rarity = chest.Rarity;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddChestData(Rarity);
                entity.isNotMagnetizing = true;
            }
        }
    }
}
