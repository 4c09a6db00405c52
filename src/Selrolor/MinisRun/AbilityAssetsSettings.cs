/*
 * Editor-filled list of named sprites with a lookup by name; Odin's PreviewField shows each sprite
 * as a thumbnail.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "AbilityAssetsSettings", menuName = "SO/AbilityAssetsSettings")]
    public class AbilityAssetsSettings : ScriptableObject
    {
        [System.Serializable]
        private class SpriteAsset
        {
            public string Name;
            [PreviewField] public Sprite Sprite;
        }

        [SerializeField] private List<SpriteAsset> SpriteAssets;

        /// <summary>
        /// Linear search returning the first entry whose Name equals name exactly (case-sensitive),
        /// or null when none matches; an entry with a null Name throws.
        /// </summary>
        public Sprite GetSprite(string name)
        {
            var asset = SpriteAssets.Find(a => a.Name.Equals(name));
            return asset != null ? asset.Sprite : null;
        }
    }
}
