/*
 * Holds a world suffix string and, when enabled, adds a world-skin-change component carrying it.
 * It is one of TriggerProp's parts.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class SkinChangeProp : AbstractProperty
    {
        public string WorldSuffix;

        public SkinChangeProp()
        {
        }

        public SkinChangeProp(SkinChangeProp skinChange)
        {
            IsEnabled = skinChange.IsEnabled;
            WorldSuffix = skinChange.WorldSuffix;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.AddChangeWorldSkin(WorldSuffix);
            }
        }
    }
}
