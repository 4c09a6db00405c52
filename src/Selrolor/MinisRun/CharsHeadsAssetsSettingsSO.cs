/*
 * Maps character ids to head-icon sprites through an editor-filled list.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "CharsHeadsAssetsSettingsSO", menuName = "SO/CharsHeadsAssetsSettingsSO")]
    public class CharsHeadsAssetsSettingsSO : ScriptableObject
    {
        [System.Serializable]
        public class CharacterHeadIconAsset
        {
            public int characterId;
            [PreviewField]
            public Sprite sprite;
        }

        [SerializeField] private List<CharacterHeadIconAsset> characterHeadIconAssets;

        /// <summary>
        /// Returns the sprite of the first entry with a matching id, or null if none; ids are not
        /// checked for uniqueness, so a repeated id after the first is never reached.
        /// </summary>
        public Sprite GetCharacterIcon(int charId)
        {
            var asset = characterHeadIconAssets.Find(a => a.characterId == charId);
            return asset != null ? asset.sprite : null;
        }
    }
}
