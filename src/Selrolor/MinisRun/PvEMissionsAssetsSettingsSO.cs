using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "PvEMissionsAssetsSettingsSO", menuName = "SO/PvEMissionsAssetsSettingsSO")]
    class PvEMissionsAssetsSettingsSO : ScriptableObject
    {
        [System.Serializable]
        public class MissionIconAsset
        {
            public MissionType Type;
            public Sprite Sprite;
            public float Size;
            public float minFillAmount = 0f;
            public float minFirstFillAmount = 0f;
        }

        [SerializeField] private List<MissionIconAsset> missionIconAssets;

        /// <summary>
        /// Returns the first icon entry for the type, or null when none is configured.
        /// </summary>
        public MissionIconAsset GetMissionIcon(MissionType type)
        {
            return missionIconAssets.Find(d => d.Type == type);
        }
    }
}
