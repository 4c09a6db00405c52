/*
 * Holds visual feedback settings in a ScriptableObject asset, such as score blink materials, bar
 * colours, camera punch, a red fade, player animation timing and background blending.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "VisualFeedback", menuName = "SO/VisualFeedback")]
	public class SettingsVisualFeedbackSO : ScriptableObject
	{
		[Header("Score Blinking")]
		public Material ScoreDefaultMat;
		public Material ScoreBlinkMat;

		[Header("Parts Slide fill")]
		public Color NotFullBarColor;
		public Color FullBarColor;

		[Header("Camera Shake")]
		public Vector3 ObstaclePunchVector = new Vector3(0.25f, 0.25f, 0.25f);
		public Vector3 LandingPunchVector = new Vector3(0, 0.5f, 0);
		public float PunchDuration = 0.5f;
		public int PunchVibrato = 20;
		public float PunchElasticity = 10;

		[Header("Red Fade")]
		public Color EndColor = new Color(1, 0, 0, 0.75f);
		public float AnimTime = 0.15f;

		[Header("Player Animations")]
		public float RunWithWaveAnimInterval = 10;
		public float RunWithWaveDuration = 2f;

        [Header("Player Blinking")]
        [Tooltip("number of cycles between full and min transparency during invulnerability")]
        public int NumberOfCycles = 2;

        [Header("Background Blending")]
        public Color BlendBorderColor = new Color(0.75f, 0.75f, 0.75f, 1f);
        [Range(0f, 1f)]
        public float BlendBorderWidth = 0.2f;
        [Range(0f, 1f)]
        [Tooltip("Relative part of border width")]
        public float BlendBorderMinFulfillment = 0.2f;
        /// <summary>
        /// Computed on every read and not serialized: the default width of 0.2 gives 0.8, and the
        /// largest width of 1 gives 1.6.
        /// </summary>
        public float BlendStartPosition_UV { get { return 0.6f + BlendBorderWidth; } }
    }
}
