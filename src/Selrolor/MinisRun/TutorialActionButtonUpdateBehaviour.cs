/*
 * Ties the scale of a HUD jump or slide button to an animated tutorial arrow. On enable it fades
 * its canvas group in, plays the clip and shows the hand, then each frame copies the arrow's
 * absolute x and y scale onto the button. KillUpdate stops the copying and restores the button
 * scale cached in Start, and disabling the component restores it too.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class TutorialActionButtonUpdateBehaviour : MonoBehaviour
	{
		private const string CLIP_NAME = "clip";

		#pragma warning disable

		[Serializable]
		private enum ActionButtonType
		{
			Jump,
			Slide
		}

		[SerializeField]
		private ActionButtonType buttonType;

		[SerializeField]
		private GameObject handObject;

		[SerializeField]
		private Animator animator;

		[SerializeField]
		private CanvasGroup canvasGroup;

		[SerializeField]
		private Transform tutorialArrowTransform;

		#pragma warning restore

		private bool canUpdate = false;

		private Transform buttonTransform;

		private Vector3 initialButtonScale;

		public void KillUpdate()
		{
			if (buttonTransform != null)
				buttonTransform.localScale = initialButtonScale;

			canUpdate = false;

			handObject.SetActive(false);
		}

		private void Start()
		{
			IngameHUD ingameHUD = Contexts.sharedInstance.uI.uIEntity.hUD.hud as IngameHUD;

			switch (buttonType)
			{
				case ActionButtonType.Jump:
					buttonTransform = ingameHUD.GetJumpButton();
					break;
				case ActionButtonType.Slide:
					buttonTransform = ingameHUD.GetSlideButton();
					break;
			}

			// The scale is cached here so KillUpdate and OnDisable can undo the copied scaling.
			if (buttonTransform != null)
				initialButtonScale = buttonTransform.localScale;
		}

		private void OnEnable()
		{
			canvasGroup.alpha = 0;
			canvasGroup.DOFade(1f, 0.5f)
								.SetUpdate(isIndependentUpdate:true);

			animator.Play(CLIP_NAME);

			canUpdate = true;

			handObject.SetActive(true);
		}

		private void Update()
		{
			if (!canUpdate)
				return;

			// Absolute values keep a mirrored arrow with negative scale from flipping the button,
			// and z keeps its current value.
			buttonTransform.localScale = new Vector3(Mathf.Abs(tutorialArrowTransform.localScale.x), Mathf.Abs(tutorialArrowTransform.localScale.y), buttonTransform.localScale.z);
		}

		private void OnDisable()
		{
			if (buttonTransform != null)
				buttonTransform.localScale = initialButtonScale;
		}
	}
}
