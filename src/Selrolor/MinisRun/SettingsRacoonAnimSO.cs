/*
 * Holds settings for two raccoon intro sequences in a ScriptableObject asset: fields prefixed
 * RaccoonIntro serve the regular intro, and fields prefixed RaccoonFirstIntro serve the first one.
 * None has a default, so all values come from the asset.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
	[CreateAssetMenu(fileName = "SettingsRacoonAnimSO", menuName = "SO/RacconAnimSettings")]
	public class SettingsRacoonAnimSO : ScriptableObject
	{
        public float RaccoonIntroRaccoonRunInDelay;
        public float RaccoonIntroCharacterRunInDelay;
        public float RaccoonIntroRaccoonSpeedModifier;
        public float RaccoonIntroRaccoonDropDistanceX;
        public float RaccoonIntroRaccoonDropDistanceY;
        public AnimationCurve RaccoonIntroRaccoonDropCurve;
        public float RaccoonIntroRaccoonDropDuration;
        /// <summary>
        /// Camera offsets are Vector3s, while the start positions further down are Vector2s.
        /// </summary>
        public Vector3 RaccoonIntroCharacterCameraOffsetInitial;
        public Vector3 RaccoonIntroRaccoonCameraOffsetFinal;

        public float RaccoonFirstIntroRaccoonRunInDelay;
        public float RaccoonFirstIntroCharacterRunInDelay;
        public float RaccoonFirstIntroRaccoonLookBackDelay;
        public float RaccoonFirstIntroRaccoonSpeedUpDelay;
        public float RaccoonFirstIntroRaccoonDropDelay;

        /// <summary>
        /// The first intro has a slow and a fast speed modifier in place of the single one above.
        /// </summary>
        public float RaccoonFirstIntroRaccoonSpeedModifierSlow;
        public float RaccoonFirstIntroRaccoonSpeedModifierFast;

        public Vector3 RaccoonFirstIntroRaccoonCameraOffsetFinal;

        /// <summary>
        /// Start positions come in two sets, one for each screen layout named by the suffix.
        /// </summary>
        public Vector2 RaccoonFirstIntroCharacterInitialPos_Tablet;
        public Vector2 RaccoonFirstIntroRaccoonInitialPos_Tablet;
        public Vector2 RaccoonFirstIntroCandyStoreInitialPos_Tablet;

        public Vector2 RaccoonFirstIntroCharacterInitialPos_IPhoneX;
        public Vector2 RaccoonFirstIntroRaccoonInitialPos_IPhoneX;
        public Vector2 RaccoonFirstIntroCandyStoreInitialPos_IPhoneX;
    }
}
