/*
 * Holds result screen animation settings in a ScriptableObject asset: a mission progress bar scale
 * animation on three stars, a fade, a counter animation and chest drop delays.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "ResultScreen", menuName = "SO/ResultScreen")]
    public class SettingsResultScreenSO : ScriptableObject
    {
        [Header("MissionProgressBarOnThreeStarsAnimation")]
        public float MissionProgressBarOnThreeStarsAnimationScaleDownDuration;
        public float MissionProgressBarOnThreeStarsAnimationScaleUpDuration;

        public float MissionProgressBarOnThreeStarsAnimationScaleUpDelay;
        public float MissionProgressBarOnThreeStarsAnimationParticlesDelay;

        public AnimationCurve MissionProgressBarOnThreeStarsAnimationScaleDownAnimationCurve;
        public AnimationCurve MissionProgressBarOnThreeStarsAnimationScaleUpAnimationCurve;


        /// <summary>
        /// Range limits the Inspector input to values from 0 to 1.
        /// </summary>
        [Range(0f, 1f)]
        public float FadeTransparency = 0.75f;

        public float CounterAnimTime = 1f;
        /// <summary>
        /// The default curve rises smoothly from 0 at time 0 to 1 at time 1.
        /// </summary>
        public AnimationCurve CounterAnimCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

        [Header("ChestDropDelays")]
        public float ChestTransformationDelay = 1f;
        public float ChestRevealScreenDelay = 1f;
    }
}
