/*
 * Checks the active tutorial step whenever a FindTargetAction is added. If that step finishes on a
 * target click but its target has no Button on itself or its children, the step is disabled.
 * Disabling removes the active step from the tutorial entity, creates a TutorialDisableStep
 * request, and logs an error naming the target and the step.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class TutorialSafetyDisableStepSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public TutorialSafetyDisableStepSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) => context.CreateCollector(StateMatcher.FindTargetAction.Added());
		protected override bool Filter(StateEntity entity) => true;

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var entity in entities)
			{
				// The target and the active step are read again on each iteration. After a step is
				// disabled the active step is gone, so later entities in the same batch find none
				// and do nothing.
				var targetElement = stateContext.tutorialEntity.hasTutorialTargetElement ? 
					stateContext.tutorialEntity.tutorialTargetElement.Target : 
					null;

				var activeTutorial = stateContext.tutorialEntity.hasTutorialActiveStep ? 
					stateContext.tutorialEntity.tutorialActiveStep.Step : 
					null;

				if (activeTutorial != null)
				{
					// Only steps that end on a target click need a clickable target; any other
					// trigger type skips the check.
					if (activeTutorial.DisableTrigger is TutorialTargetClickedTrigger)
					{
						var isTargetValid = false;
						if (targetElement != null)
						{
							var button = targetElement.GetComponent<Button>();
							// Falls back to searching the children when the target has no Button
							// of its own.
							if (null == button) button = targetElement.GetComponentInChildren<Button>();
							isTargetValid = button != null;
						}
						
						// A missing target and a target with no Button are treated the same way.
						if (isTargetValid == false)
						{
							DisableStep(activeTutorial);
							Debug.LogError($"Target ui: {activeTutorial.TargetId} was not founded for step: {activeTutorial.Id}");
						}
					}
				}
			}
		}
		
		private void DisableStep(TutorialBaseStep tutorialStep)
		{
			if (stateContext.tutorialEntity.hasTutorialActiveStep)
			{
				// The active step is removed before the disable request is created, and the guard
				// avoids removing a component that is not present.
				stateContext.tutorialEntity.RemoveTutorialActiveStep();
			}

			stateContext.CreateEntity()
				.AddTutorialDisableStep(tutorialStep);
		}
	}
}
