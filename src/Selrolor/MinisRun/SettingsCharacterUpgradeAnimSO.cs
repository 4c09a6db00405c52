/*
 * Holds timing and strength values for a character upgrade animation in a ScriptableObject asset
 * made from the SO menu. No field has a default, so every value, the curve included, comes from
 * the asset.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "SettingsCharacterUpgradeAnimSO", menuName = "SO/SettingsCharacterUpgradeAnimSO")]
    public class SettingsCharacterUpgradeAnimSO : ScriptableObject
    {
		public float StaminaEffectDelay;
		public float StaminaFieldBounceDelay;
		public float AbilityBounceEffectDelay;
		public float PopupBounceEffectDelay;
		public float AbilityChangeTextDelay;

		/// <summary>
		/// The fields ending in AbilityPresent form their own group of delays.
		/// </summary>
		public float RibbonEffectsDelayAbilityPresent;
		public float ChangeLevelTextEffectDelayAbilityPresent;
		public float WinAnimationDelayAbilityPresent;

		public float CharacterParticlesStartTime;
		public float PopupParticlesStartTime;

		public float StaminaBounceEffectDuration;
		public float StaminaFieldBounceDuration;
		public float AbilityBounceEffectDuration;
		public float PopupBounceEffectDuration;
		public float RibbonShineEffectDuration;

		public float StaminaBounceEffectInBetweenPunchesOffset;
		public float StaminaBounceEffectFirstBounceStrength;
		public float StaminaBounceEffectLastBounceStrength;

		public float StaminaFieldBouncePunch;
		public float AbilityBouncePunch;
		public float PopupBouncePunch;

		/// <summary>
		/// The only curve in the asset; the durations and punches above are plain floats.
		/// </summary>
		public AnimationCurve BouncePunchAnimationCurve;
	}
}
