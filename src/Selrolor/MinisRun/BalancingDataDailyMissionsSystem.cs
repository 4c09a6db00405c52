/*
 * Fills the balancing entity's daily missions map once, at initialize, from a resource asset whose
 * rows are keyed by Missionid. Initialize returns early when the component is already on the
 * entity, so a second call keeps the first load.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the daily missions keyed by mission id.
    /// </summary>
    public class BalancingDataDailyMissionsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/DailyMissionsBalancing";

        public BalancingDataDailyMissionsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasDailyMissionsBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            // The component is attached with an empty map first, and rows go in through it, so the
            // duplicate check below sees rows added earlier in this same loop.
            balancingEntity.AddDailyMissionsBalancingData(new Dictionary<int, DailyMissionsBalancingData>());
            // The asset must exist at this path and be a DailyMissionsBalancing, or the cast
            // yields null.
            var balancing = Resources.Load(BALANCING_DATA_PATH) as DailyMissionsBalancing;

            foreach (var data in balancing.DataArray)
            {
                // A repeated id keeps the first row, as the daily missions override does.
                if (balancingEntity.dailyMissionsBalancingData.Map.ContainsKey(data.Missionid))
                    continue;

                // Example: rows with ids 5, 7, 5 leave two entries, with 5 mapped to the first
                // row.
                balancingEntity.dailyMissionsBalancingData.Map.Add(data.Missionid, data);
            }
        }
    }
}
