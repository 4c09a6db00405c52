/*
 * When enabled, sets the entity's tutorial-end flag and never clears it. It is one of the parts
 * that TriggerProp groups and applies.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class TutorialEndProp : AbstractProperty
    {
        public TutorialEndProp()
        {
        }

        public TutorialEndProp(TutorialEndProp tutorialEnd)
        {
            IsEnabled = tutorialEnd.IsEnabled;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isTutorialEnd = true;
            }
        }
    }
}
