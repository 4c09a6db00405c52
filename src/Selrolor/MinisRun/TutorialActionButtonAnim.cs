/*
 * Animates a tutorial hint for the HUD jump or slide button in two phases. First the button and
 * its arrow scale up and down in an endless yoyo while a per-instance shader receives unscaled
 * time, until numberOfPulsations periods of singlePulsationDuration have passed. Then the hand
 * appears, and the arrow sprite switches between pressed and unpressed following the hand
 * animator's press frames. ResetAnimation starts the sequence, ActionPerformed eases the scaling
 * back, and OnDisable clears it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class TutorialActionButtonAnim : MonoBehaviour
	{
		#pragma warning disable

		[SerializeField]
		private float finalScale = 1.2f;

		[SerializeField]
		private Image ArrowImage;

		[SerializeField]
		private GameObject Hand;

		[SerializeField]
		private Animator HandAnimator;

		[Header("Scale")]
		[SerializeField]
		private ActionButtonType buttonType;

		[Header("Pulsate")]
		[SerializeField]
		private float numberOfPulsations;

		[SerializeField]
		private float singlePulsationDuration;

		[Header("Press")]
		[SerializeField]
		private List<PressFrame> pressFrames;

		[SerializeField]
		private bool useAnimLength;

		[SerializeField]
		private Sprite unpressedSprite, pressedSprite;

		[Serializable]
		private enum ActionButtonType
		{
			Jump,
			Slide
		}

		[Serializable]
		private class PressFrame
		{
			public float pressStart;
			public float pressStop;
		}

		#pragma warning restore
		private Transform buttonTrans;

		private int currentPulsation = 0;
		private float timer;

		private Vector3 initialArrowScale;
		private Tweener arrowFadeTween;
		private Tweener actionButtonScaling;
		private Tweener arrowImageScaling;

		private void Awake()
		{
			// Copying the material keeps the shader floats set here from reaching other images
			// that share it.
			ArrowImage.material = new Material(ArrowImage.material);
			initialArrowScale = ArrowImage.transform.localScale;
		}

		private void Start()
		{
			// The button is looked up through the HUD held by the UI context's single UI entity,
			// cast to IngameHUD.
			IngameHUD ingameHUD = Contexts.sharedInstance.uI.uIEntity.hUD.hud as IngameHUD;
			switch (buttonType)
			{
				case ActionButtonType.Jump:
					buttonTrans = ingameHUD.GetJumpButton();
					break;
				case ActionButtonType.Slide:
					buttonTrans = ingameHUD.GetSlideButton();
					break;
			}
		}

		private void Update()
		{
			// numberOfPulsations is a float, so a value of 2.5 still allows three pulsations,
			// since counts 0, 1 and 2 all pass the check.
			if (currentPulsation < numberOfPulsations)
				Pulsate();
			else
				AnimatePress();
		}

		private void OnDisable()
		{
			timer = 0;
			ArrowImage.color = new Color(1, 1, 1, 0);
			// Shader time and alpha are zeroed here, while currentPulsation is left for
			// ResetAnimation to clear.
			ArrowImage.material.SetFloat("UnscaledTime", 0);
			CompleteAllTweens();
		}

		public void ActionPerformed()
		{
			ArrowImage.enabled = false;

			if (actionButtonScaling != null)
			{
				actionButtonScaling.Kill();
			}

			if (arrowImageScaling != null)
			{
				arrowImageScaling.Kill();
			}

			// This is the fraction of the way the arrow sits between scale 1 and finalScale. With
			// finalScale 1.2 and an arrow scale of 1.1, step is 0.5, so a 1 second pulsation gives
			// a 0.25 second return.
			float step = Mathf.InverseLerp(1, finalScale, Mathf.Abs(ArrowImage.transform.localScale.x));

			actionButtonScaling = buttonTrans.DOScale(1f, step * singlePulsationDuration * 0.5f)
													.SetUpdate(isIndependentUpdate:true);
			arrowImageScaling = ArrowImage.transform.DOScale(initialArrowScale, step * singlePulsationDuration * 0.5f)
												.SetUpdate(isIndependentUpdate:true);
		}

		public void ResetAnimation()
		{
			currentPulsation = 0;
			timer = 0;

			ArrowImage.material.SetFloat("UnscaledTime", 0f);
			// The shader period matches one full yoyo cycle, which is made of two half-period
			// tweens.
			ArrowImage.material.SetFloat("_Period", singlePulsationDuration);

			CompleteAllTweens();

			ArrowImage.enabled = true;
			ArrowImage.color = new Color(1, 1, 1, 0);
			arrowFadeTween = ArrowImage.DOFade(0.5f, singlePulsationDuration * 0.5f).SetUpdate(isIndependentUpdate:true);

			Hand.SetActive(false);

			ScaleButton();
		}

		private void Pulsate()
		{
			timer += GameTime.UnscaledDeltaTime;
			ArrowImage.material.SetFloat("UnscaledTime", timer);

			if (timer < singlePulsationDuration)
				return;

			timer = 0;

			currentPulsation++;

			if (currentPulsation < numberOfPulsations)
				return;

			Hand.SetActive(true);
		}

		private void CompleteAllTweens()
		{
			if (arrowFadeTween != null)
				arrowFadeTween.Complete();

			if (actionButtonScaling != null)
			{
				// Yoyo tweens loop forever and cannot be completed, so they are killed and the
				// scale is restored.
				actionButtonScaling.Kill();
				if (buttonTrans != null)
					buttonTrans.localScale = Vector3.one;
			}

			if (arrowImageScaling != null)
			{
				arrowImageScaling.Kill();
				ArrowImage.transform.localScale = initialArrowScale;
			}
		}

		private void AnimatePress()
		{
			float pressNormalizedTime = HandAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			// Wrapped into one cycle, so pressFrames bounds are fractions of one cycle, or seconds
			// into the clip when useAnimLength is set.
			pressNormalizedTime = pressNormalizedTime % 1f;
			pressNormalizedTime *= useAnimLength ? HandAnimator.GetCurrentAnimatorStateInfo(0).length : 1;

			bool isPressed = false;
			for (int i = 0; i < pressFrames.Count; i++)
			{
				if (pressNormalizedTime >= pressFrames[i].pressStart && pressNormalizedTime <= pressFrames[i].pressStop)
				{
					isPressed = true;
					break;
				}
			}

			ChangeSpriteIfNeeded(isPressed);
		}

		private void ChangeSpriteIfNeeded(bool isPressed)
		{
			Sprite spriteToBeShown = isPressed ? pressedSprite : unpressedSprite;

			// Assigning only on change avoids setting the same sprite every frame.
			if (spriteToBeShown == ArrowImage.sprite)
				return;

			ArrowImage.sprite = spriteToBeShown;
		}

		private void ScaleButton()
		{
			// ResetAnimation can run before Start has looked up the HUD button, so the lookup is
			// done here when needed.
			if (buttonTrans == null)
				Start();

			buttonTrans.localScale = Vector3.one;
			ArrowImage.transform.localScale = initialArrowScale;

			// The button scales up over half a pulsation and back over the other half, looping
			// until killed.
			actionButtonScaling = buttonTrans.DOScale(finalScale, singlePulsationDuration * 0.5f)
													.SetUpdate(isIndependentUpdate:true).SetLoops(-1, LoopType.Yoyo);
			arrowImageScaling = ArrowImage.transform.DOScale(initialArrowScale * finalScale, singlePulsationDuration * 0.5f)
												.SetUpdate(isIndependentUpdate:true).SetLoops(-1, LoopType.Yoyo);
		}
	}
}
