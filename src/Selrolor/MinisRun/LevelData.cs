/*
 * Asset that holds one level's tutorial settings, its per-type element counts and its element
 * list. typedFileName exists only at runtime and is not saved with the asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [CreateAssetMenu(fileName = "LevelData", menuName = "SO/LevelData")]
    public class LevelData : ScriptableObject
    {
        [NonSerialized] public string typedFileName;
        public LevelTutorialSettings LevelTutorialSettings;
        public List<LevelElementCount> LevelElementCounts;
        public List<LevelElementData> LevelElements;
    }
}
