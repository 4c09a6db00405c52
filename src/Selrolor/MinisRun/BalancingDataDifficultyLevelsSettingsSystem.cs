/*
 * Fills the balancing entity's difficulty settings map once, at initialize, mapping each row's
 * DifficultyLevelsEnum parameter to its int Amount. Initialize returns early when the component
 * exists. BalancingDataHelper.SetDifficultyLevelsOverrideConfig writes into this same map, so this
 * load has to run before it.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the difficulty parameters into a map keyed by DifficultyLevelsEnum.
    /// </summary>
    public class BalancingDataDifficultyLevelsSettingsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/DifficultyLevelsSettingsBalancing";

        public BalancingDataDifficultyLevelsSettingsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasDifficultyLevelsSettingsBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            // An empty dictionary is attached first, and rows are then added straight into it
            // through the component's Data.
            balancingEntity.AddDifficultyLevelsSettingsBalancingData(new Dictionary<DifficultyLevelsEnum, int>());
            // The asset must exist at this path and be a DifficultyLevelsSettingsBalancing, or the
            // cast yields null.
            var balancing = Resources.Load(BALANCING_DATA_PATH) as DifficultyLevelsSettingsBalancing;

            foreach (var data in balancing.DataArray)
            {
                // Add throws on a repeated parameter, so each one may appear only once.
                balancingEntity.difficultyLevelsSettingsBalancingData.Data.Add(data.DIFFICULTYLEVELSENUM, data.Amount);
            }
        }
    }
}
