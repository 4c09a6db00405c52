/*
 * Swaps the target button's whole click event for one that runs only the tutorial step's actions,
 * and puts the original event back when the step is disabled. The button, its original event and
 * the action list stay in fields between the two calls.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class TutorialReplaceTargetEventSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		private Button target;
		private Button.ButtonClickedEvent originalClickEvent;
		private TutorialAction[] actionsToReplace;

		public TutorialReplaceTargetEventSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.ReplaceTargetEvent.Added(),
				StateMatcher.TutorialDisableStep.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (StateEntity e in entities)
			{
				// The disable check comes first, so an entity with both components only restores.
				if (e.hasTutorialDisableStep)
				{
					if (target != null)
					{
						// Assigning the stored event object back brings back all of the button's
						// original listeners in one step.
						target.onClick = originalClickEvent;
					}
				}
				else if (stateContext.tutorialEntity.hasTutorialTargetElement)
				{
					target = stateContext.tutorialEntity.tutorialTargetElement.Target.GetComponent<Button>();

					if (target != null)
					{
						actionsToReplace = e.replaceTargetEvent.EventActions;
						originalClickEvent = target.onClick;
						// A new event object is used instead of clearing the old one, so the
						// original listeners stay intact inside originalClickEvent.
						target.onClick = new Button.ButtonClickedEvent();
						target.onClick.AddListener(ExecuteReplaceActions);
					}
				}

				e.isDestroyed = true;
			}
		}

		/// <summary>
		/// Runs each non-null action in order on every click.
		/// </summary>
		private void ExecuteReplaceActions()
		{
			foreach (TutorialAction action in actionsToReplace)
			{
				if (action == null)
					continue;

				action.Execute();
			}
		}
	}
}
