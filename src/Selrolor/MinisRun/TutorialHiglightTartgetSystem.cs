/*
 * Applies a pulsating highlight to the current tutorial target, either at once or after a
 * configured delay, and turns it off on a disable step. A highlight action does nothing when no
 * target element is set and takes the disable path instead. The tryHighlight flag lets a disable
 * step cancel a pending delayed highlight.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialHiglightTartgetSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		/// <summary>
		/// This acts as a one-shot token. Each highlight action arms it, and the first TryHighlight
		/// to run consumes it. With actions A (delay 1) and B (delay 2) in a row, the call at 1
		/// second applies B's settings and the call at 2 seconds returns early.
		/// </summary>
		private bool tryHighlight;
		private HighlightOptions actionSettings;
		/// <summary>
		/// Kept so that DisableHighlight can find the component later; it is not cleared
		/// afterwards.
		/// </summary>
		private GameObject highlightedObject;
		private Material defaultMaterial;

		public TutorialHiglightTartgetSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.HiglightTargetAction.Added(),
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
				if (e.hasHiglightTargetAction && stateContext.tutorialEntity.hasTutorialTargetElement)
				{
					tryHighlight = true;
					actionSettings = e.higlightTargetAction.Options;
					if (e.higlightTargetAction.Options.delay > 0)
					{
						DOVirtual.DelayedCall(e.higlightTargetAction.Options.delay, TryHighlight);
					}
					else
					{
						TryHighlight();
					}
				}
				else
				{
					// Disarming here stops a pending delayed highlight from appearing after the
					// step has ended.
					tryHighlight = false;
					DisableHighlight();
				}
				e.isDestroyed = true;
			}
		}

		private void TryHighlight()
		{
			if (!tryHighlight)
			{
				return;
			}

			tryHighlight = false;

			// The target is read when the call fires, so it reflects any target change made during
			// the delay.
			RectTransform target = stateContext.tutorialEntity.tutorialTargetElement.Target;
			highlightedObject = target.gameObject;

			var script = highlightedObject.GetComponent<HighlightWithPulsating>();

			// An existing component on the object is reused and re-initialised, so a target is
			// never given two pulsating scripts.
			if (null == script)
			{
				script = highlightedObject.AddComponent<HighlightWithPulsating>();
			}

			script.Init(actionSettings.minScale, actionSettings.maxScale, actionSettings.animSpeed,
				actionSettings.higlightMaterial);
		}

		private void DisableHighlight()
		{
			if (highlightedObject != null)
			{
				var script = highlightedObject.gameObject.GetComponent<HighlightWithPulsating>();
				script.Disable();
			}
		}
	}
}
