/*
 * Stores a private list of TextAsset entries, assigned in the Inspector, in a ScriptableObject
 * asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "SpineReferencesSettingsSO", menuName = "SO/SpineReferencesSettingsSO")]
    public class SpineReferencesSettingsSO : ScriptableObject
    {
        [SerializeField]
        private List<TextAsset> skeletonDataList;
    }
}
