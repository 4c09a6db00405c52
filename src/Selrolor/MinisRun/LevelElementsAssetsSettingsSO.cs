/*
 * Internal asset mapping names to level elements through an editor-filled list, with string
 * constants naming stamina and power-up tokens.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "LevelElementsAssetsSettingsSO", menuName = "SO/LevelElementsAssetsSettingsSO")]
    class LevelElementsAssetsSettingsSO : ScriptableObject
    {
        /// <summary>
        /// For GetLevelElement to find an element by one of these names, the asset must hold an
        /// entry with exactly that Name.
        /// </summary>
        public const string SMALL_STAMINA_TOKEN_NAME = "SmallStaminaToken";
        public const string GIANT_POWERUP_TOKEN_NAME = "GiantToken";
        public const string MAGNET_POWERUP_TOKEN_NAME = "MagnetCollectible";
        public const string SCORE_MULTIPLIER_POWERUP_TOKEN_NAME = "ScoreMultiplierToken";
        public const string SPEEDUP_POWERUP_TOKEN_NAME = "SpeedUpToken";
        public const string UPGRADE_SCORE_POWERUP_TOKEN_NAME = "UpgradeScoreToken";

        [System.Serializable]
        private class LevelElementAsset
        {
            public string Name;
            public LevelElement LevelElement;
        }

        [SerializeField] private List<LevelElementAsset> LevelElementAssets;
        
        /// <summary>
        /// Exact, case-sensitive match on the first entry; returns null when no entry matches, and
        /// an entry with a null Name makes the search throw.
        /// </summary>
        public LevelElement GetLevelElement(string name)
        {
            var asset = LevelElementAssets.Find(le => le.Name.Equals(name));
            return asset != null ? asset.LevelElement : null;
        }
    }
}
