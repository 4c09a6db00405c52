/*
 * Holds chest reveal timings, shake settings and flash values in a ScriptableObject asset; the
 * initializers only seed new assets, and saved assets keep their own values.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "ChestReveal", menuName = "SO/ChestReveal")]
	public class SettingsChestRevealSO : ScriptableObject
	{
		public float FadeDuration = .25f;

		public float ChestOpenDuration = .25f;

		[Space]
		public float SingleChestShakeDuration = 1f;
		public float ChestShakeStrength = 30f;
		public int ChestShakeVibrato = 2;
		public float ChestShakeRandomness = 45f;

		[Space]
		public float DelayBetweenChestShakes = .2f;
		public int ChestShakeLoops = 5;

		[Space]
		public float FlashTransparency = 1f;
		public float FlashDuration = .25f;
	}
}
