/*
 * Holds world select settings in a ScriptableObject asset: character and scroll speeds, popup
 * delays and a star fly animation.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "WorldSelect", menuName = "SO/WorldSelect")]
	public class SettingsWorldSelectSO : ScriptableObject
	{
		public float CharacterSpeed = 1f;
		public float ScrollSpeed = 1f;
		public float ConfirmationPopupDelay = 0.2f;
		public float ConfirmationPopupAdditionalDelay = 0.4f;

		#region WorldStars

		[Header("WSStars")]
		public float WSStarFlyAnimationDuration;
		public float WSStarsFlyAnimationOffset;
		public AnimationCurve WSStarFlyAnimationCurve;

		#endregion
	}
}
