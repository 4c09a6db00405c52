/*
 * Editor-filled list of named sprites with a name lookup, plus string constants naming currency
 * icons and inlined explanation icons.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "AssetsSettingsSO", menuName = "SO/AssetsSettingsSO")]
    public class AssetsSettingsSO : ScriptableObject
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into every assembly that
        /// uses them and a change needs those rebuilt.
        /// </summary>
        public const string SC_ICON_NAME = ("SCIcon");
        public const string HC_ICON_NAME = ("HCIcon");
        public const string EXPLANATION_ICON_SC_NAME = ("InlinedIcons_1");
        public const string EXPLANATION_ICON_HC_NAME = ("InlinedIcons_0");
        public const string EXPLANATION_ICON_VIDEO_GREEN_NAME = ("InlinedIcons_3");
        public const string EXPLANATION_ICON_VIDEO_ORANGE_NAME = ("InlinedIcons_2");
        public const string EXPLANATION_ICON_STAR_NAME = ("InlinedIcons_0");
        
        [System.Serializable]
        private class SpriteAsset
        {
            public string Name;
            [PreviewField] public Sprite Sprite;
        }
        [SerializeField] private List<SpriteAsset> SpriteAssets;

        /// <summary>
        /// The first entry with an exactly equal Name wins, so a duplicate name hides any later
        /// entry; returns null when nothing matches.
        /// </summary>
        public Sprite GetSprite(string name)
        {
            var asset = SpriteAssets.Find(a => a.Name.Equals(name));
            return asset != null ? asset.Sprite : null;
        }
    }
}
