using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Turns a step whose enable trigger fired into the active step and asks the step systems for
	/// its target, highlight, hand and lock layer; a fired disable trigger ends the active step.
	/// </summary>
	public class TutorialEnableStepSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public TutorialEnableStepSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.TutorialStepEnableTriggered.Added(),
				StateMatcher.TutorialStepDisableTriggered.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (StateEntity e in entities)
			{
				StateEntity tutorial = stateContext.tutorialEntity;

				if (e.hasTutorialStepEnableTriggered)
				{
					// One step at a time; a step triggered meanwhile waits for its trigger's next change.
					if (!tutorial.hasTutorialActiveStep)
					{
						EnableStep(e.tutorialStepEnableTriggered.TutorialStep);
					}
				}
				else if (tutorial.hasTutorialActiveStep && tutorial.tutorialActiveStep.Step == e.tutorialStepDisableTriggered.TutorialStep)
				{
					DisableStep(tutorial.tutorialActiveStep.Step);
				}

				e.isDestroyed = true;
			}
		}

		private void EnableStep(TutorialBaseStep step)
		{
			stateContext.tutorialEntity.ReplaceTutorialActiveStep(step);
			stateContext.CreateEntity().AddTutorialEnableStep(step);
			stateContext.CreateEntity().AddFindTargetAction(step.TargetId);

			if (step.HighlightOptions.enable)
			{
				stateContext.CreateEntity().AddHiglightTargetAction(step.HighlightOptions);
			}

			if (step.MoveTargetToTop)
			{
				stateContext.CreateEntity().isMoveTargetToTopAction = true;
			}

			if (step.HandOptions.enable)
			{
				stateContext.CreateEntity().AddShowHandAciton(step.HandOptions);
			}

			if (step.EnableLockLayer)
			{
				stateContext.CreateEntity().AddDisplayLockLayerAction(step.LayerTransparent);
			}

			foreach (TutorialAction action in step.EnableActions)
			{
				action.Execute();
			}
		}

		private void DisableStep(TutorialBaseStep step)
		{
			stateContext.tutorialEntity.RemoveTutorialActiveStep();
			stateContext.CreateEntity().AddTutorialDisableStep(step);

			foreach (TutorialAction action in step.DisableActions)
			{
				action.Execute();
			}
		}
	}
}
