/*
 * Keeps a list of settings per collectible type, edited in the inspector and stored as a
 * ScriptableObject asset, and looks up an entry by type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Lets designers create this asset from the editor's asset menu.
    /// </summary>
    [CreateAssetMenu(fileName = "CollectablesSettingsSO", menuName = "SO/CollectablesSettingsSO")]
    public class CollectablesSettingsSO : ScriptableObject
    {
        [System.Serializable]
        public class CollectableSettings
        {
            public CollectibleType type;
            public string prefabName;
            public string sparkleName;
            public string collectSound;
            public float staminaAmount;
            public int scoreAmount;
            public int coinAmount;
            public bool isScoreToken;
            public bool isChest;
            public bool isRewardSpot;
        }

        [SerializeField] private List<CollectableSettings> collectablesSettings;

        public CollectableSettings GetSettings(CollectibleType type)
        {
            // Find returns the first entry whose type matches, so a later duplicate of a type is
            // never returned. A type with no entry gives null.
            return collectablesSettings.Find(s => s.type == type);
        }
    }
}
