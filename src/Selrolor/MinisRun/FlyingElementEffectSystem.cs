/*
 * Each newly added FlyingElementEffect request on an enabled entity gets a fresh GameObject placed
 * next to the current screen. A FlyingElementEffect component on it receives the request's prefab,
 * path, count, duration, callback and CurveZ, and is then started. Disabled request entities are
 * skipped and left untouched.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
	public class FlyingElementEffectSystem : ReactiveSystem<UIEntity> {
		readonly UIContext uiContext;

		public FlyingElementEffectSystem(Contexts contexts) : base(contexts.uI) {
			uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
			return context.CreateCollector(UIMatcher.FlyingElementEffect.Added());
		}

		protected override bool Filter(UIEntity entity) {
			return true;
		}

		protected override void Execute(List<UIEntity> entities) {
			foreach (var e in entities) {

				if (!e.isEnabled) {
					continue;
				}
				var element = CreateFlyingEffect();
				if (element != null) {
					element.ElementPrefab = e.flyingElementEffect.ElementPrefab;
					element.PathPoints = e.flyingElementEffect.PathPoints;
					element.ElementsAmount = e.flyingElementEffect.ElementsAmount;
					element.EffectDuration = e.flyingElementEffect.EffectDuration;
					element.Callback = e.flyingElementEffect.Callback;
					element.CurveZ = e.flyingElementEffect.CurveZ;
					element.StartEffect();
				}

				// The request is destroyed even when no effect could be created, so its callback
				// never runs in that case.
				e.isDestroyed = true;
			}
		}
		
		private FlyingElementEffect CreateFlyingEffect() {
			var screenInstance = uiContext.FindCurrentScreen();
			if (screenInstance != null) {
				var flyingElementEffect = new GameObject();
				var rewardElement = flyingElementEffect.AddComponent<FlyingElementEffect>();
				// The effect is parented to the screen's parent and made the last sibling, so it
				// draws above the screen within that UI hierarchy.
				rewardElement.transform.SetParent(screenInstance.transform.parent);
				rewardElement.transform.SetAsLastSibling();
				return rewardElement;
			}

			return null;
		}
	}
}
