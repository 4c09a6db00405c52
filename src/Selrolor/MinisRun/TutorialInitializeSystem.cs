using System.Linq;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Builds the unique tutorial entity from the outgame tutorial steps once: the triggers of all
    /// steps and the steps by group. It lives on across scenes.
    /// </summary>
    public class TutorialInitializeSystem : IInitializeSystem
    {
        private readonly StateContext stateContext;

        public TutorialInitializeSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            if (stateContext.tutorialEntity != null)
            {
                return;
            }

            var steps = SettingsService.OutgameTutorialStepsSO.Steps;
            var tutorial = stateContext.CreateEntity();
            tutorial.isTutorial = true;
            tutorial.AddTutorialTriggersList(steps.SelectMany(step => new[] { step.EnableTrigger, step.DisableTrigger }).Where(trigger => trigger != null).Distinct().ToList());
            tutorial.AddTutorialPossibleGroups(steps.GroupBy(step => step.GroupId).ToDictionary(group => group.Key, group => group.ToList()));
            foreach (var step in steps)
            {
                foreach (var trigger in new[] { step.EnableTrigger, step.DisableTrigger }.Where(trigger => trigger != null))
                {
                    trigger.Step = step;
                    trigger.IsEnabled = true;
                }
            }

            tutorial.isTutorialInitialized = true;
        }
    }
}
