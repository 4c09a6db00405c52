/*
 * Holds tuning values for the magnet, size increase, speed up, score multiplier, score upgrade and
 * revive powerups in a ScriptableObject asset. No field has a default, so every value must be set
 * in the asset.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "SettingsPowerupsSO", menuName = "SO/PowerupsSettings")]
	public class SettingsPowerupsSO : ScriptableObject
	{
		[Header("Powerups")]
		public float MagnetDuration;
		public float MagnetForce;
		public float MagnetDistance;
		public float MagnetMinRadius;
		public AnimationCurve MagnetCurve;
		public float SizeIncreaseDuration;
		public AnimationCurve SizeIncreaseCurve;
		public float SpeedUpDuration;
		public float AccelerationDuration;
		public float ScoreMultiplierDuration;
		public float ScoreMultiplierFactor;
		public float UpgradeScoreDuration;
		public float UpgradeScoreDistance;
		public Vector3 ImprovedScorePosOffest;
		public float ReviveAbilityDelay;
	}
}
