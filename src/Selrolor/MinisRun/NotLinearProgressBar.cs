using System;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Maps a value onto a bar whose three star thresholds sit at fixed fill amounts, however far
    /// apart the thresholds are: the fill is linear between 0 and each threshold in turn.
    /// </summary>
    [Serializable]
    public class NotLinearProgressBar
    {
        public float firstThresholdFill = 0.33f;
        public float secondThresholdFill = 0.66f;
        public float thirdThresholdFill = 1f;

        /// <summary>
        /// For example, thresholds 10, 20 and 40 with fills 0.33, 0.66 and 1 give 0.83 for 30.
        /// Values past the third threshold stay at its fill.
        /// </summary>
        public float GetFillAmount(int value, int firstThreshold, int secondThreshold, int thirdThreshold)
        {
            if (value <= 0)
            {
                return 0f;
            }
            if (value < firstThreshold)
            {
                return Mathf.Lerp(0f, firstThresholdFill, (float) value / firstThreshold);
            }
            if (value < secondThreshold)
            {
                return Mathf.Lerp(firstThresholdFill, secondThresholdFill, Mathf.InverseLerp(firstThreshold, secondThreshold, value));
            }
            if (value < thirdThreshold)
            {
                return Mathf.Lerp(secondThresholdFill, thirdThresholdFill, Mathf.InverseLerp(secondThreshold, thirdThreshold, value));
            }
            return thirdThresholdFill;
        }

        /// <summary>
        /// The fill amount of threshold 0, 1 or 2.
        /// </summary>
        public float GetThreshold(int index)
        {
            switch (index)
            {
                case 0:
                    return firstThresholdFill;
                case 1:
                    return secondThresholdFill;
                default:
                    return thirdThresholdFill;
            }
        }
    }
}
