/*
 * Odin-serialized character asset: asset names for in-game, UI and card views, premium settings,
 * animator entries and a sound-type-to-clip map. Deriving from SerializedScriptableObject lets the
 * Dictionary and the non-[Serializable] PremiumSettings be saved.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "CharSettingsSO", menuName = "SO/CharSettingsSO")]
    public class CharSettingsSO : SerializedScriptableObject
    {
        public class PremiumSettings
        {
            public string AssetName;
            public string AmbientMusic;
            public string BuySoundEffect;
        }
        
        [System.Serializable]
        public class AnimationUsageData
        {
            public bool IsDefaultAnim;
            public bool LoadImmediately;
            public ScreenType ScreenType;
        }
        
        /// <summary>
        /// Each animator entry pairs an animation type and animator name with usage records that
        /// say, per screen, whether it is the default and whether it loads immediately.
        /// </summary>
        [System.Serializable]
        public class CharAnimatorData
        {
            public CharAnimationType Type;
            public string AnimatorName;
            public List<AnimationUsageData> UsageData;
        }
        
        public string IngameAssetName;
        public string UIAssetName;
        public string UICardAssetName;
        public PremiumSettings Premium;
        
        [Space] public List<CharAnimatorData> CharAnimatorDataList;
        
        [Space] [SerializeField] public Dictionary<CharacterSoundType, AudioClip> CharSounds;
    }
}
