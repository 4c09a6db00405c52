/*
 * Spawns a hand prefab on the tutorial layer, optionally placed on the target's centre and
 * rotated, after a delay, and destroys it on a disable step. The tryShowHand flag cancels a
 * pending delayed spawn when the step is disabled, in the same way as in the highlight system.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialShowHandSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		private bool tryShowHand;
		private HandOptions actionSettings;
		private GameObject tutorialHand;

		public TutorialShowHandSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.ShowHandAciton.Added(),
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
				if (e.hasShowHandAciton)
				{
					tryShowHand = true;
					actionSettings = e.showHandAciton.Options;

					// Only delays above 2 and up to 3 are kept; any other delay becomes 0.5, for
					// example 0 becomes 0.5, 2 becomes 0.5, 2.5 stays 2.5 and 4 becomes 0.5.
					if (actionSettings.delay > 3 || actionSettings.delay <=2)//апдейт глубоко в туториал механике
					{
						// The new delay is written back into the action's options.
						e.showHandAciton.Options.delay = 0.5f;
					}
					
					if (e.showHandAciton.Options.delay > 0)
					{
						DOVirtual.DelayedCall(e.showHandAciton.Options.delay, TryShowHand);
					}
					else
					{
						TryShowHand();
					}
				}
				else
				{
					tryShowHand = false;
					DestroyHand();
				}

				e.isDestroyed = true;
			}
		}

		/// <summary>
		/// The first call after an action consumes the flag, so queued delayed calls spawn at most
		/// one hand per arming.
		/// </summary>
		private void TryShowHand()
		{
			if (!tryShowHand)
			{
				return;
			}

			tryShowHand = false;

			GameObject handPrefab = actionSettings.handPrefab;

			if (handPrefab != null)
			{
				// The previous hand is destroyed before a new one is made, so only one hand exists
				// at a time.
				DestroyHand();
				tutorialHand = Object.Instantiate(handPrefab);
				tutorialHand.transform.SetParent(TutorialHelpers.TutorialLayer.transform);
				tutorialHand.transform.SetAsLastSibling();
				tutorialHand.transform.localScale = Vector3.one;
				// Without automatic placement, the hand stays at the centre of the tutorial layer.
				tutorialHand.transform.localPosition = Vector3.zero;

				TutorialTargetElement target = stateContext.tutorialEntity.tutorialTargetElement;

				if (actionSettings.setAutmaticly && target != null)
				{
					// rect.center is in the target's local space, so TransformPoint turns it into
					// the world position of the visual centre, whatever the pivot.
					tutorialHand.transform.position = target.Target.TransformPoint(target.Target.rect.center);
					// The angle is in degrees around the z axis.
					tutorialHand.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, actionSettings.angle));
				}
			}
		}

		private void DestroyHand()
		{
			if (tutorialHand != null)
			{
				Object.Destroy(tutorialHand);
			}
		}
	}
}
