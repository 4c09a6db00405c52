/*
 * Asset holding the name of the prefab a chapter uses.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "ChapterSettingsSO", menuName = "SO/ChapterSettingsSO")]
    public class ChapterSettingsSO : ScriptableObject
    {
        public string ChapterPrefabName;
    }
}
