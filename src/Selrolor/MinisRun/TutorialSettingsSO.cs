/*
 * Holds tutorial tuning values in a ScriptableObject asset: triggers, slow motion, stamina and
 * goal slow-downs, delays and hit tutorial limits. The initializers only seed new assets.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "TutorialSettings", menuName = "SO/TutorialSettings")]
    public class TutorialSettingsSO : ScriptableObject
    {
		/// <summary>
		/// The curve has no default and must be set in the asset.
		/// </summary>
		public AnimationCurve SlowDownCurve;

        public float TriggerOffset = 1.5f;
        public float TriggerLength = 1.5f;

        [Header("Slow motion")]
        public float SlowDownThresholdOffset = -1f;
        public float SlowDownMargin = 0.2f;

        [Header("Stamina")]
        public float staminaSlowDownFactor = 0.8f;
		public float staminaSlowDownDuration = 0.5f;
        public float staminaDrainTutorialDuration = 5f;
		public float staminaPotionTutorialDuration = 2.5f;

		[Header("Goal")]
		public float goalSlowDownFactor = 0.8f;
		public float goalSlowDownDuration = 0.5f;
		public float goalInitialDelay = 2.0f;

		public float hideInterstitialDelay = 3.0f;

        public float PvEScreenTutorialDelayToPulsate = 5;

        public float HitTutorialDuration = 2.0f;
        /// <summary>
        /// The only int in the asset.
        /// </summary>
        public int HitTutorialPossibleDisplayesCount = 2;
    }
}
