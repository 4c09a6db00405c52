/*
 * Drives the dark overlay image on the tutorial layer. A display action enables the overlay from
 * fully transparent and, unless the layer is marked transparent, fades it to 60% opacity. A
 * disable step fades it out over 0.3 seconds and then turns the image off. The fade-out tween is
 * kept in a field so that a later display action can cancel it.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class TutorialDisplayLockLayerSystem : ReactiveSystem<StateEntity>
	{
		private Tweener disableTweener;

		public TutorialDisplayLockLayerSystem(Contexts contexts) : base(contexts.state)
		{
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.DisplayLockLayerAction.Added(),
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
				if (e.hasTutorialDisableStep)
				{
					TutorialLayer layer = TutorialHelpers.TutorialLayer;

					if (layer != null)
					{
						Image overlay = layer.OverlayImage;

						if (overlay != null)
						{
							// SetUpdate(true) makes the tween ignore Time.timeScale, so the fade
							// still runs while the game is paused.
							disableTweener = overlay.DOFade(0, 0.3f)
								.SetUpdate(true)
								.OnComplete(() =>
								{
									// The overlay may be destroyed during the 0.3 seconds; Unity's
									// null check catches that.
									if (overlay != null)
									{
										overlay.enabled = false;
									}
								});
						}
					}
				}
				else
				{
					if (disableTweener != null)
					{
						// Kill(false) stops the fade-out without completing it, so its OnComplete
						// callback cannot turn off the overlay that is being shown again.
						disableTweener.Kill(false);
					}

					TutorialLayer layer = TutorialHelpers.TutorialLayer;

					if (layer != null)
					{
						Image overlay = layer.OverlayImage;

						if (overlay != null)
						{
							overlay.enabled = true;
							// Starting from alpha 0 means a transparent layer is still enabled and
							// still receives raycasts, but it shows nothing.
							overlay.color = new Color(0, 0, 0, 0);

							if (!e.displayLockLayerAction.LayerTransparent)
							{
								// The overlay waits 0.5 seconds and then reaches alpha 0.6 over
								// 0.8 seconds, using unscaled time like the fade-out.
								overlay.DOFade(0.6f, 0.8f)
									.SetDelay(0.5f)
									.SetUpdate(true);
							}
						}
					}
				}

				e.isDestroyed = true;
			}
		}
	}
}
