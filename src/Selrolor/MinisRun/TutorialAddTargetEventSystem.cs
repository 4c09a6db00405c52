/*
 * Lets a tutorial step add its own actions to the target button's click while keeping the button's
 * existing listeners. An add-event entity looks up the Button on the current tutorial target
 * element and attaches a listener that runs the step's actions. A disable-step entity detaches
 * that listener again. The button and the action list are kept in fields between the two calls.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class TutorialAddTargetEventSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		private Button target;
		/// <summary>
		/// Set when the listener is attached and read on every click, so a later add-event replaces
		/// the actions that any still-attached listener runs.
		/// </summary>
		private TutorialAction[] actionsToAdd;

		public TutorialAddTargetEventSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.AddTargetEvent.Added(),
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
				// The disable check comes first, so an entity carrying both components only
				// detaches.
				if (e.hasTutorialDisableStep)
				{
					if (target != null)
					{
						target.onClick.RemoveListener(ExecuteReplaceActions);
					}
				}
				else if (stateContext.tutorialEntity.hasTutorialTargetElement)
				{
					// With no Button on the target, nothing is attached and the entity is still
					// destroyed.
					target = stateContext.tutorialEntity.tutorialTargetElement.Target.GetComponent<Button>();

					if (target != null)
					{
						actionsToAdd = e.addTargetEvent.EventActions;
						target.onClick.AddListener(ExecuteReplaceActions);
					}
				}

				e.isDestroyed = true;
			}
		}

		/// <summary>
		/// Runs each action in array order and skips null slots, so a sparse array from data does
		/// not stop the remaining actions.
		/// </summary>
		private void ExecuteReplaceActions()
		{
			foreach (TutorialAction action in actionsToAdd)
			{
				if (action == null)
					continue;

				action.Execute();
			}
		}
	}
}
