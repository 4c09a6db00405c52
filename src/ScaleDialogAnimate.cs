/*
 * Animates dialogs in and out with DOTween. Entry snaps the background to DefaultValue, then
 * scales it to EnterValue with an overshooting ease while fading it in. Exit scales it to
 * ExitValue and fades it out.
 */
using UnityEngine;
using DG.Tweening;
using DG;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins.Options;

public class ScaleDialogAnimate:DialogUIAnimateBase {

	private CanvasGroup canvasGroup;
	public override void OnEnter ()
	{
		// The CanvasGroup used for fading is found or added on first use, then cached.
		if (canvasGroup == null) {
			canvasGroup = BackGroundRectTransform.GetComponent<CanvasGroup> ();
			if (canvasGroup == null) {
				canvasGroup = BackGroundRectTransform.gameObject.AddComponent<CanvasGroup> ();
			}
		}
		BackGroundRectTransform.transform.localScale = DefaultValue;
		BackGroundRectTransform.DOScale (EnterValue, EnterDuration).SetEase (Ease.OutBack);
		canvasGroup.alpha = 0f;
		canvasGroup.DOFade (1, EnterDuration).SetEase (Ease.OutSine); 
	}

	public override void OnExit ()
	{
		if (canvasGroup == null) {
			canvasGroup = BackGroundRectTransform.GetComponent<CanvasGroup> ();
			if (canvasGroup == null) {
				canvasGroup = BackGroundRectTransform.gameObject.AddComponent<CanvasGroup> ();
			}
		}
		// Exit starts from the current scale and alpha, and the tweens keep running after the
		// method returns.
		BackGroundRectTransform.DOScale (ExitValue, ExitDuration).SetEase (Ease.InBack);
		canvasGroup.DOFade (0, ExitDuration).SetEase (Ease.InSine); 
	}



}
