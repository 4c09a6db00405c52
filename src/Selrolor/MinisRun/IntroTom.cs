/*
 * Drives a Spine UI skeleton through intro animations. Each method replaces whatever is playing on
 * track 0 with one named clip at its own time scale. The crouching idle and running clips loop,
 * while the jump and look clips play once.
 */
using Spine.Unity;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class IntroTom : MonoBehaviour
    {
        [SerializeField]
        private SkeletonGraphic SpineGraphic;

        public void CrouchingIdle()
        {
            string aniamtion = "intro_crouching_all";
            SpineGraphic.AnimationState.SetAnimation(0, aniamtion, true).timeScale = 1;
        }

        public void EndJumpLong()
        {
            string animation = "intro_jump";
            // A time scale of 0.33 plays the jump at about a third of normal speed, so it lasts
            // roughly three times its authored length. The short variant, at 0.5, lasts twice as
            // long.
            SpineGraphic.AnimationState.SetAnimation(0, animation, false).timeScale = 0.33f;
        }

        public void EndJumpShort()
        {
            string animation = "intro_jump";
            SpineGraphic.AnimationState.SetAnimation(0, animation, false).timeScale = .5f;
        }

        public void EndLook()
        {
            string animation = "intro_look";
            SpineGraphic.AnimationState.SetAnimation(0, animation, false).timeScale = 0.75f;
        }

        public void EndRunning()
        {
            string animation = "intro_running_1";
            SpineGraphic.AnimationState.SetAnimation(0, animation, true).timeScale = 1;
        }
    }
}
