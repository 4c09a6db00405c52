/*
 * Fires the static OnBeginOfChestTransform callback each time the Animator enters a state carrying
 * this behaviour.
 */
using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class WinScreenEndlessAnimatorEvents : StateMachineBehaviour
	{
		public static Action OnBeginOfChestTransform;

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(OnBeginOfChestTransform != null)
			{
				OnBeginOfChestTransform();
			}
		}
	}
}
