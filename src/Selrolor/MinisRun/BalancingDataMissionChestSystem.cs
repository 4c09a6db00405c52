/*
 * Fills the balancing entity's mission chests map once, at initialize, keyed by the row's position
 * in the resource asset. Initialize returns early when the component exists.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the mission chests keyed by their row in the sheet, in step with the missions.
    /// </summary>
    public class BalancingDataMissionChestSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/MissionChestsBalancing";

        public BalancingDataMissionChestSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasMissionChestsBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            balancingEntity.AddMissionChestsBalancingData(new Dictionary<int, MissionChestsBalancingData>());
            // The asset must exist at this path and be a MissionChestsBalancing, or the cast
            // yields null.
            var balancing = Resources.Load(BALANCING_DATA_PATH) as MissionChestsBalancing;

            for (int i = 0; i < balancing.DataArray.Length; i++)
            {
                // Key i is the row index, so keys run from 0 to Length - 1 with no gaps: the third
                // chest row is key 2, the same key as the third mission row.
                balancingEntity.missionChestsBalancingData.Map.Add(i, balancing.DataArray[i]);
            }
        }
    }
}
