/*
 * Fills the balancing entity's missions map once, at initialize, keyed by each row's position in
 * the resource asset. Initialize returns early when the component exists, so a second call keeps
 * the first load.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the missions keyed by their row in the sheet, which is the world index a mission is
    /// played at.
    /// </summary>
    public class BalancingDataMissionSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/MissionsBalancing";

        public BalancingDataMissionSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasMissionBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            balancingEntity.AddMissionBalancingData(new Dictionary<int, MissionsBalancingData>());
            // The asset must exist at this path and be a MissionsBalancing, or the cast yields
            // null.
            var balancing = Resources.Load(BALANCING_DATA_PATH) as MissionsBalancing;

            for (int i = 0; i < balancing.DataArray.Length; i++)
            {
                // Keys are row indices with no gaps: with five rows, the keys are 0 to 4, and the
                // mission at world index 3 is the fourth row.
                balancingEntity.missionBalancingData.Map.Add(i, balancing.DataArray[i]);
            }
        }
    }
}
