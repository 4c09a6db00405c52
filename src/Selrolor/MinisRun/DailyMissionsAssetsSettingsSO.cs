/*
 * Maps daily mission types to icon sprites with a per-icon size and offset, set in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "DailyMissionsAssetsSettingsSO", menuName = "SO/DailyMissionsAssetsSettingsSO")]
    public class DailyMissionsAssetsSettingsSO : ScriptableObject
    {
        [System.Serializable]
        public class DailyMissionIconAsset
        {
            public DailyMissionType Type;
            public Sprite Sprite;
            public float Size = 1f;
            public Vector2 Offset = Vector2.zero;
        }

        [SerializeField] private List<DailyMissionIconAsset> dailyMissionIconAssets;

        /// <summary>
        /// Returns the whole entry, not just the sprite, so callers also get size and offset; null
        /// when the type has no entry.
        /// </summary>
        public DailyMissionIconAsset GetDailyMissionIcon (DailyMissionType type)
        {
            return dailyMissionIconAssets.Find(d => d.Type == type);
        }
    }
}
