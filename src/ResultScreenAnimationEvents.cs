/*
 * Fires the static OnAnimationFinished callback whenever the Animator enters a state carrying this
 * behaviour, whatever its name.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class ResultScreenAnimationEvents : StateMachineBehaviour
{
	public static Action OnAnimationFinished;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(OnAnimationFinished != null)
		{
			OnAnimationFinished();
		}
	}
}
