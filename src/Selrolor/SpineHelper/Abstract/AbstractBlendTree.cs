/*
 * Base for Animator state behaviours that play Spine animations. On entering a state, the subclass
 * picks an animation name, which is played on track 0 with the shared speed and loop flag. On each
 * update, the subclass is asked again, and the animation only changes when the name differs from
 * the one last started.
 */
using Spine.Unity;
using UnityEngine;

namespace Selrolor.SpineHelper.Abstract
{
    public abstract class AbstractBlendTree : AbstractSpineMachineState
    {
        public float speed;
        public bool looped;
        string playedAnimationName;
        
        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Must run before the update lookups, which read the cached animation state.
            GetAnimState(animator);
            var animName = FindCorrectAnimationName(animator, true);

            var anim = FindSpineAnimation(animName);
            PlayAnimation(anim, animName);
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var animName = FindCorrectAnimationName(animator, false);
            if (!string.IsNullOrEmpty(animName) && !animName.Equals(playedAnimationName))
            {
                var anim = FindSpineAnimation(animName);
                PlayAnimation(anim, animName);
            }
        }

        protected abstract string FindCorrectAnimationName(Animator animator, bool force);

        protected void PlayAnimation(Spine.Animation animToPlay, string animationName)
        {
            if (animToPlay != null)
            {
                var trackEntry = animState.AnimationState.SetAnimation(0, animToPlay, looped);
                trackEntry.TimeScale = speed;
                playedAnimationName = animationName;
            }
            else
            {
                // playedAnimationName stays as it was, so an unknown name is looked up and warned
                // about again on each update.
                Debug.LogWarning("[AbstractBlendTree] animation with name " + animationName + " not found");
            }
        }
    }
}
