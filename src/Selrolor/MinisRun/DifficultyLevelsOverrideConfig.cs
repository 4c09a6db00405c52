using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class DifficultyLevelsOverrideConfig
    {
        /// <summary>
        /// -1 is the default when the JSON omits the field.
        /// </summary>
        [SerializeField]
        private int nORIR = -1;
        public int NumberOfRunsInRow;

        [SerializeField]
        private int lOR = -1;
        public int LenghtOfRun;
        
        [SerializeField]
        private int mSS = -1;
        public int MaxSkippedStages;
    }
}
