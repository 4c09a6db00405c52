using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// JSON row for one trophy level. The land comes as an enum name and is parsed on read.
    /// </summary>
    [Serializable]
    public class TrophyLevelsOverrideConfig
    {
        [SerializeField] private string la;
        private Land? land;
        [SerializeField] private int l;
        [SerializeField] private int rS;

        public Land Land
        {
            // A value set through the property wins; an unknown or missing name throws.
            get { return land != null ? (Land) land : (Land) Enum.Parse(typeof(Land), la); }
            set { land = value; }
        }

        public int Level
        {
            get { return l; }
            set { l = value; }
        }

        public int RequiredScore
        {
            get { return rS; }
            set { rS = value; }
        }
    }
}
