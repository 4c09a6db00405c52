/*
 * Resolves a tutorial target id to a RectTransform in the UI and stores it on the tutorial entity
 * as the target element that the highlight, hand, move-to-top and click-event systems read. A
 * disable-step entity clears the stored target instead.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialFindTargetSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		public TutorialFindTargetSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.FindTargetAction.Added(),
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
				// Unlike the sibling systems, the find action is checked first, so an entity with
				// both components sets a target rather than clearing it.
				if (e.hasFindTargetAction)
				{
					RectTransform findedTarget = FindTargetUI(e.findTargetAction.TargetId);

					// If no match is found, the previous target element is left in place.
					if (findedTarget != null)
					{
						stateContext.tutorialEntity.ReplaceTutorialTargetElement(findedTarget);
					}
				}
				else if (stateContext.tutorialEntity.hasTutorialTargetElement)
				{
					stateContext.tutorialEntity.RemoveTutorialTargetElement();
				}

				e.isDestroyed = true;
			}
		}

		/// <summary>
		/// Returns null for a null or empty id.
		/// </summary>
		private RectTransform FindTargetUI(string id)
		{
			if (string.IsNullOrEmpty(id))
			{
				return null;
			}

			TutorialLayer layer = TutorialHelpers.TutorialLayer;

			if (layer != null)
			{
				// Searches the whole hierarchy under the tutorial layer's parent, including
				// inactive objects, so targets on hidden panels can be found.
				TutorialTarget[] layerElements = layer.transform.parent.GetComponentsInChildren<TutorialTarget>(true);

				if (layerElements == null)
				{
					return null;
				}

				foreach (TutorialTarget elem in layerElements)
				{
					// This is an exact, case-sensitive comparison, and the first match in
					// hierarchy order wins when ids repeat.
					if (string.Equals(id, elem.TargetId))
					{
						return elem.transform as RectTransform;
					}
				}
			}

			return null;
		}
	}
}
