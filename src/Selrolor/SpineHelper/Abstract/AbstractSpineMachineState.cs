/*
 * Shared base that finds the Spine animation state component below an Animator once, then looks
 * animations up by name in its skeleton data.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

namespace Selrolor.SpineHelper.Abstract
{
    public abstract class AbstractSpineMachineState : StateMachineBehaviour
    {
        protected IAnimationStateComponent animState;

        protected void GetAnimState(Animator animator)
        {
            if (animState == null)
            {
                animState = animator.GetComponentInChildren<IAnimationStateComponent>();
            }
        }

        protected Spine.Animation FindSpineAnimation(string animationName)
        {
            // A null or empty name gives null without a lookup; GetAnimState must have run first.
            return string.IsNullOrEmpty(animationName) ? null : animState.AnimationState.Data.SkeletonData.FindAnimation(animationName);
        }
    }
}
