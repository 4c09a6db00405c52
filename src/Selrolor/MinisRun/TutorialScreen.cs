/*
 * Tutorial screen that, when shown, activates only the tutorial object matching the player's
 * current tutorial step. It keeps that object's button animation so ActionPerformed can stop it.
 * ShowOverlay moves a shared overlay to the canvas root and fades it in. HideOverlay, or hiding
 * the screen, fades it out and deactivates it.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialScreen : BaseScreen
	{
		#pragma warning disable 0649
		[Header("Tutorial Screen")]
		[SerializeField]
		private CanvasGroup ScreenOverlay;

		[SerializeField]
		private GameObject SingleJumpTutorial;

		[SerializeField]
		private GameObject SlideTutorial;

		[SerializeField]
		private GameObject DoubleJumpTutorial;

		[SerializeField]
		private TutorialActionButtonUpdateBehaviour currentButtonAnim;
		#pragma warning restore

		private Transform canvasObject;
		private Tweener fadeTweener;

		public override ScreenId Id
		{
			get
			{
				return ScreenId.Undefined;
			}
		}

		/// <summary>
		/// The overlay starts transparent, which the alpha-based fade durations below rely on.
		/// </summary>
		protected override void Awake()
		{
			rectTransform = transform as RectTransform;
			canvasObject = GetComponentInParent<Canvas>().transform;

			ScreenOverlay.alpha = 0;
		}

		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);

			if(visible)
			{
				GameEntity playerEntity = Contexts.sharedInstance.game.playerEntity;
				if(playerEntity.hasTutorialPlayStep)
				{
					// A step matching none of the three leaves every tutorial object off and
					// currentButtonAnim unchanged.
					SingleJumpTutorial.SetActive(playerEntity.tutorialPlayStep.Step == TutorialStep.SingleJump);
					if (SingleJumpTutorial.activeInHierarchy)
					{
						// For single jump the behaviour is found on a child object; the other two
						// read it from the tutorial object itself.
						currentButtonAnim = SingleJumpTutorial.GetComponentInChildren<TutorialActionButtonUpdateBehaviour>();
					}

					SlideTutorial.SetActive(playerEntity.tutorialPlayStep.Step == TutorialStep.Slide);
					if (SlideTutorial.activeInHierarchy)
					{
						currentButtonAnim = SlideTutorial.GetComponent<TutorialActionButtonUpdateBehaviour>();
					}

					DoubleJumpTutorial.SetActive(playerEntity.tutorialPlayStep.Step == TutorialStep.DoubleJump);
					if (DoubleJumpTutorial.activeInHierarchy)
					{
						currentButtonAnim = DoubleJumpTutorial.GetComponent<TutorialActionButtonUpdateBehaviour>();
					}
				}
				else
				{
					Debug.LogError("TutorialScreen shown when no tutorial is played");
				}
			}
			else
			{
				HideOverlay();
			}
		}

		public void ActionPerformed()
		{
			if (currentButtonAnim != null)
			{
				currentButtonAnim.KillUpdate();
			}
		}

		public void ShowOverlay()
		{
			if(fadeTweener != null && fadeTweener.IsPlaying())
			{
				fadeTweener.Kill();
			}

			ScreenOverlay.transform.SetParent(canvasObject);
			// As the first sibling under the canvas root, the overlay is drawn before the canvas's
			// other children.
			ScreenOverlay.transform.SetAsFirstSibling();
			ScreenOverlay.gameObject.SetActive(true);

			RectTransform rect = ScreenOverlay.GetComponent<RectTransform>();
			rect.anchoredPosition = Vector2.zero;
			rect.sizeDelta = Vector2.zero;

			// The duration covers only the remaining alpha: from an alpha of 0.4 it takes 0.6 ×
			// 0.3 = 0.18 seconds, ignoring time scale.
			fadeTweener = ScreenOverlay.DOFade(1f, (1 - ScreenOverlay.alpha) * 0.3f).SetUpdate(UpdateType.Normal, true);
		}

		public void HideOverlay()
		{
			if(ScreenOverlay.gameObject.activeInHierarchy)
			{
				if(fadeTweener != null && fadeTweener.IsPlaying())
				{
					fadeTweener.Kill();
				}

				// The fade time is proportional to the current alpha, so a fully visible overlay
				// takes 0.3 seconds. The overlay is deactivated only once the fade completes.
				fadeTweener = ScreenOverlay.DOFade(0, ScreenOverlay.alpha * 0.3f).OnComplete(() => ScreenOverlay.gameObject.SetActive(false));
			}
		}
	}
}
