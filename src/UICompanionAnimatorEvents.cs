/*
 * Fires the static OnStateFinished callback each time the Animator exits a state carrying this
 * behaviour.
 */
using UnityEngine;
using System;

public class UICompanionAnimatorEvents : StateMachineBehaviour
{
    public static Action OnStateFinished;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(OnStateFinished != null)
        {
            OnStateFinished();
        }
    }
}
