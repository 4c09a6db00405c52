/*
 * Plays an optional DialogUIAnimateBase animation found on the same object: enter on enable, exit
 * on disable or close. Closing hides the dialog after the exit duration and destroys it later.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 带动效的弹窗控制器
/// </summary>
public abstract class MidenoAnimateDialogController<A> : MidenoDialogControllerAbstract where A : DialogUIAnimateBase
{
	private A UiAnimate;
	protected bool IsClosing = false;
	private bool IsAnimateOn;

	protected override void OnEnable()
	{
		base.OnEnable();

		Init();

		if (IsAnimateOn)
			UiAnimate.OnEnter();

		OnEnter();
	}

	public void Init()
	{
		// Called from both OnEnable and Start; once an animation component is cached, the lookup
		// is skipped.
		if (UiAnimate == null)
		{
			IsAnimateOn = GetComponent<DialogUIAnimateBase>() != null;
			if (IsAnimateOn)
			{
				UiAnimate = GetComponent<DialogUIAnimateBase>() as A;
				// Falls back to this object's own RectTransform when no background is assigned.
				if (UiAnimate.BackGroundRectTransform == null && GetComponent<RectTransform>() != null)
					UiAnimate.BackGroundRectTransform = GetComponent<RectTransform>();
			}
		}
	}

	protected override void Start()
	{
		base.Start();

		Init();
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		if (IsAnimateOn)
			UiAnimate.OnExit();
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	public virtual bool Disappear()
	{
		// Only the first call starts closing and returns false; later calls return true and do
		// nothing.
		if (IsClosing) return true;
		IsClosing = true;

		if (IsAnimateOn)
			UiAnimate.OnExit();

		// With an ExitDuration of 0.3, Hide runs at 0.3 s and destruction follows at 2.3 s.
		var time = IsAnimateOn ? UiAnimate.ExitDuration : 0f;
		Invoke(nameof(Hide), time);
		//+2s防止延迟
		time += 2f;
		Destroy(gameObject,time);
		return false;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

	}

	public override void OnExit()
	{
		Disappear();
	}
}
