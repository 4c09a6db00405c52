/*
 * Base for badge widgets: showing and hiding just toggle the image's enabled flag. Start
 * subscribes each instance to flying-chest results, and every arrival plays a short pulse.
 */
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
	public abstract class Notification : BaseUI, IFlyingChestResultArrivedListener {
		
		[SerializeField]
		protected Image notificationImage;

		void Start() {
			Contexts.sharedInstance.uI.CreateEntity().AddFlyingChestResultArrivedListener(this);
		}

		public virtual void ShowNotification() {
			notificationImage.enabled = true;
		}
		
		public virtual void HideNotification() {
			notificationImage.enabled = false;
		}

		public void OnFlyingChestResultArrived(UIEntity entity) {
			// Scales to 1.1 over 0.1 and back through a two-loop yoyo; SetUpdate(true) uses
			// unscaled time so the pulse plays even when timeScale is 0.
			transform.DOScale(1.1f, .1f).SetLoops(2, LoopType.Yoyo).SetUpdate(true);
		}
	}
}
