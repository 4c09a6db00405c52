/*
 * Holds animation settings for the in-game HUD's mission goal and chest in a ScriptableObject
 * asset; regions and headers only group them in the editor and the Inspector.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "SettingsIngameHUDSO", menuName = "SO/IngameHUDSettings")]
	public class SettingsIngameHUDSO : ScriptableObject
	{
		#region MissionGoal

		[Header("MissionGoal")]
		public AnimationCurve MissionGoalScaleAnimationCurve;
		public AnimationCurve MissionGoalMoveAnimationCurve;
		public float MissionGoalAnimationMoveAnimationDuration;
        public float MissionGoalMoveAnimationDelay;

        #endregion

        #region Chest

        [Header("Chest")]
		public float ChestFlyTimelength;
		public AnimationCurve ChestFlyAnimationCurve;

		public float ChestMaxScale = 5f;
		/// <summary>
		/// The default scale-up and scale-down times add up to about 1, split 3 to 4.
		/// </summary>
		public float ChestScaleUpTime = 0.42857143f;
		public float ChestScaleDownTime = 0.5714286f;

        public float ChestParticlesAmount = 75;
        #endregion
    }
}
