/*
 * When a FlyingChestResults component is added while the endless win screen is active, each result
 * card is reparented under the screen's home position. It is then tweened along a curved
 * three-point path to that position, rotating and shrinking as it goes. When a card arrives, it
 * creates a UI entity flagged FlyingChestResultArrived and destroys its own GameObject. The
 * triggering entity is flagged destroyed as soon as its tweens are started.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
	public class FlyingChestResultsSystem : ReactiveSystem<UIEntity> {
		readonly UIContext uiContext;
		private readonly StateContext stateContext;

		public FlyingChestResultsSystem( Contexts contexts) : base(contexts.uI) {
			this.uiContext = contexts.uI;
            stateContext = contexts.state;
        }
		
		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
			return context.CreateCollector(UIMatcher.FlyingChestResults.Added());
		}

		protected override bool Filter(UIEntity entity) {
            // The check looks at the active screen, not at the entity. Entities collected while
            // another screen is showing are therefore dropped.
            return stateContext.activeScreen.ScreenId == ScreenId.EndlessWinScreen;
		}

		protected override void Execute(List<UIEntity> entities) {
			Debug.Log("Fly results");
			foreach (var e in entities) {
				var endlessWinScreen = uiContext.GetDialog<EndlessWinScreen>();
				var position = endlessWinScreen.HomePosition;
				
				var results = e.flyingChestResults.ResultCards;
				foreach (var result in results) {
					result.transform.SetParent(position.transform);
					result.transform.SetAsLastSibling();
					Vector3 newVector3;
					newVector3 = new Vector3();
					// The control point sits midway between card and target, lifted by one unit.
					// For example, a card at (0,0) flying to (4,2) bends through (2,2), since the
					// y midpoint 1 is raised to 2.
					newVector3.x = (result.transform.position.x + position.transform.position.x) / 2;
					newVector3.y = (result.transform.position.y + position.transform.position.y) / 2;
					newVector3.y++;
					newVector3.z = result.transform.position.z;
					
					Vector3[] waypoints = {result.transform.position, newVector3, position.transform.position};
					var cardElement = result;
					// SetSpeedBased makes 10.0 a speed in units per second rather than a duration.
					// SetUpdate(true) runs the tween on unscaled time, so it keeps moving while
					// timeScale is 0.
					result.transform.DOPath(waypoints, 10.0f, PathType.CatmullRom,
						PathMode.Full3D, 10, null)
						.SetSpeedBased().SetEase(Ease.InSine).SetUpdate(true).SetDelay(0.1f).OnComplete(() => {
							uiContext.CreateEntity().isFlyingChestResultArrived = true;
							Object.Destroy(cardElement.gameObject);
						});

					cardElement.transform.DORotate(new Vector3(0f, 180, 0f), 0.6f).SetDelay(0.3f).SetUpdate(true);
					cardElement.transform.DOScale(new Vector3(0.2f, 0.2f, 1.0f), 0.7f).SetDelay(0.1f).SetUpdate(true);
				}

				e.isDestroyed = true;
			}
		}
	}
}
