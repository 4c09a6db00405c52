/*
 * Holds a float stamina amount and, when enabled, adds it as collectible stamina. Unlike
 * CollectibleProp, it adds the component even for zero or negative amounts.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class StaminaProp : AbstractProperty
    {
        public float Stamina;

        public StaminaProp()
        {
        }

        public StaminaProp(StaminaProp stamina)
        {
            IsEnabled = stamina.IsEnabled;
            Stamina = stamina.Stamina;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddCollectibleStamina(Stamina);
            }
        }
    }
}
