using System;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Tutorial trigger: marks the element as a tutorial trigger carrying the step to play. The
    /// step's start and end positions are filled in from the trigger when the player reaches it.
    /// </summary>
    [Serializable]
    public class TutorialProp : AbstractProperty
    {
        public TutorialStep Step;
        public bool StopTime;

        public TutorialProp()
        {
        }

        public TutorialProp(TutorialProp tutorial)
        {
            IsEnabled = tutorial.IsEnabled;
            Step = tutorial.Step;
            StopTime = tutorial.StopTime;
        }

        public override void AddToEntity(GameEntity entity)
        {
            if (IsEnabled)
            {
                entity.isTutorialTrigger = true;
                entity.AddTutorialPlayStep(Step, StopTime, 0f, 0f);
            }
        }
    }
}
