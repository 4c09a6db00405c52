/*
 * Odin-serialized map from Land to its background, skin, name, icon and preview prefab settings.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "LandsSettingsSO", menuName = "SO/LandsSettingsSO")]
    public class LandsSettingsSO : SerializedScriptableObject
    {
        [System.Serializable]
        public class LandSettings
        {
            public string backgroundName;
            public string skinName;
            public string landName;
            [PreviewField] public Sprite skinIcon;
            public string previewPrefabName;
        }

        [SerializeField] private Dictionary<Land, LandSettings> settings;
        public Dictionary<Land, LandSettings> Settings => settings;

        /// <summary>
        /// After Odin fills the dictionary, it is copied into a new one using LandComparer, so
        /// lookups on Settings compare Land keys through that comparer; the copy needs a non-null
        /// dictionary, and keys that collide under the comparer throw.
        /// </summary>
        protected override void OnAfterDeserialize()
        {
            base.OnAfterDeserialize();
            settings = new Dictionary<Land, LandSettings>(settings, new LandComparer());
        }
    }
}
