/*
 * Data for endless mode: a stage asset lists its parts. Each part carries its skins, its element
 * data and counts, an editor offset, a segment length, a difficulty and a part type. The element
 * lists are hidden from the inspector, and typedFileName exists only at runtime and starts empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class EndlessStageData : ScriptableObject
    {
        public List<EndlessStagePartData> Parts;
        [NonSerialized] public string typedFileName = string.Empty;
    }

    [Serializable]
    public class EndlessStagePartData
    {
        public string PartName;
        public List<Land> Skins;
        [HideInInspector] public List<LevelElementData> LevelElements;
        [HideInInspector] public List<LevelElementCount> LevelElementCounts;
        public float EditorXOffset;
        public float SegmentLength;
        public int Difficulty;
        public StagePartType Type;
    }
}
