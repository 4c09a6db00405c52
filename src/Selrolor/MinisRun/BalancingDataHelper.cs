using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Writes values from the extended configuration over the loaded balancing maps; settings the
    /// configuration doesn't name keep their built-in values.
    /// </summary>
    public static class BalancingDataHelper
    {
        public static void SetStaminaSettingsOverrideConfig(List<StaminaSettingsBalancingData> staminaSettings)
        {
            Dictionary<StaminaSettings, float> map = Contexts.sharedInstance.state.balancingDataEntity.staminaSettingsBalancingData.Map;
            foreach (StaminaSettingsBalancingData data in staminaSettings)
            {
                map[data.STAMINASETTINGS] = data.Amount;
            }
        }

        public static void SetRestoreSettingsOverrideConfig(List<RestoreSettingsBalancingData> restoreSettings)
        {
            Dictionary<RestoreSettings, int[]> map = Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData.Map;
            foreach (RestoreSettingsBalancingData data in restoreSettings)
            {
                // Readers take Amount[0], so a row without values is not applied.
                if (data.Amount != null && data.Amount.Length > 0)
                {
                    map[data.RESTORESETTINGS] = data.Amount;
                }
            }
        }

        /// <summary>
        /// A negative value keeps the built-in setting, as in the rest of the extended configuration.
        /// </summary>
        public static void SetDifficultyLevelsOverrideConfig(DifficultyLevelsOverrideConfig difficultyLevels)
        {
            Dictionary<DifficultyLevelsEnum, int> map = Contexts.sharedInstance.state.balancingDataEntity.difficultyLevelsSettingsBalancingData.Data;
            SetIfNotNegative(map, DifficultyLevelsEnum.NumberOfRunsInRow, difficultyLevels.NumberOfRunsInRow);
            SetIfNotNegative(map, DifficultyLevelsEnum.LenghtOfRun, difficultyLevels.LenghtOfRun);
            SetIfNotNegative(map, DifficultyLevelsEnum.MaxSkippedStages, difficultyLevels.MaxSkippedStages);
        }

        private static void SetIfNotNegative(Dictionary<DifficultyLevelsEnum, int> map, DifficultyLevelsEnum key, int value)
        {
            if (value >= 0)
            {
                map[key] = value;
            }
        }
    }
}
