/*
 * Loads trophy level rows from a Resources asset into a map keyed by level number, stored on the
 * shared balancing entity. Initialize returns if the component is already present. Otherwise the
 * map is attached empty and filled from the asset, keeping the first row for each level.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataTrophyLevelsSystem : IInitializeSystem
    {
        public const string DATA_PATH = "BalancingData/TrophyLevelsBalancing";

        readonly StateContext stateContext;

        public BalancingDataTrophyLevelsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasTrophyLevelsBalancingData)
                return;
            AddData(balancingEntity);
        }

        private void AddData(StateEntity balancingEntity)
        {
            balancingEntity.AddTrophyLevelsBalancingData(new Dictionary<int, TrophyLevelsBalancingData>());

            var balancingData = Resources.Load(DATA_PATH) as TrophyLevelsBalancing;
            foreach (var data in balancingData.dataArray)
            {
                // A repeated Level is skipped silently. For example, levels 1, 2, 2, 3 give three
                // entries, and the first level-2 row is the one kept.
                if (balancingEntity.trophyLevelsBalancingData.Map.ContainsKey(data.Level))
                    continue;
                balancingEntity.trophyLevelsBalancingData.Map.Add(data.Level, data);
            }
        }
    }
}
