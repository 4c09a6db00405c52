/*
 * A serializable on/off property that, when enabled, marks the entity it is applied to as an
 * ability spot. The copy constructor copies only the enabled flag.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class AbilitySpotProp : AbstractProperty
    {
        public AbilitySpotProp()
        {
        }

        public AbilitySpotProp(AbilitySpotProp abilitySpot)
        {
            IsEnabled = abilitySpot.IsEnabled;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isAbilitySpot = true;
            }
        }
    }
}
