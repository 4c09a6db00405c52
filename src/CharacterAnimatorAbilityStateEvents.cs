/*
 * Raises static callbacks from Animator states: entering the state named AbilityStart fires
 * OnAbilityStarted, entering AbilityEnd fires OnAbilityEnded, and leaving AbilityStart fires
 * OnAbilityLooped.
 */
using System;
using UnityEngine;

public class CharacterAnimatorAbilityStateEvents : StateMachineBehaviour
{
	static string start = "AbilityStart";
	static string loop = "RunAnim";
	static string end = "AbilityEnd";

	public static Action OnAbilityStarted;
	public static Action OnAbilityLooped;
	public static Action OnAbilityEnded;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(stateInfo.IsName(start))
		{
			if(OnAbilityStarted != null)
			{
				OnAbilityStarted();
			}
		}
		else if(stateInfo.IsName(end))
		{
			if(OnAbilityEnded != null)
			{
				OnAbilityEnded();
			}
		}
	}

	/// <summary>
	/// The loop callback is tied to exiting the start state, so it fires whatever state the
	/// Animator moves to next.
	/// </summary>
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(stateInfo.IsName(start))
		{
			if(OnAbilityLooped != null)
			{
				OnAbilityLooped();
			}
		}
	}
}
