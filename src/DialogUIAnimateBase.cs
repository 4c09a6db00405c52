/*
 * Defines the enter and exit animation contract for dialogs, plus the tunable values subclasses
 * use: the background to animate, a start value, enter and exit targets, and their durations in
 * seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins.Options;

public interface DialogUIAnimateInterface {
	void OnEnter();
	void OnExit();
}

public abstract class DialogUIAnimateBase:UIBehaviour, DialogUIAnimateInterface {

	public RectTransform BackGroundRectTransform;
	[SerializeField]
	public Vector3 DefaultValue = Vector3.zero;
	[SerializeField]
	public Vector3 EnterValue = Vector3.one;
	[SerializeField]
	public Vector3 ExitValue = Vector3.zero;
	[SerializeField]
	public float EnterDuration = 0.3f;
	[SerializeField]
	public float ExitDuration = 0.3f;
	public abstract void OnEnter();
	public abstract void OnExit();
}
