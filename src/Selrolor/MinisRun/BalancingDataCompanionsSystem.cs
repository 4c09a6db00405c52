/*
 * Fills the shared balancing entity at startup from two Resources assets, the static companion
 * sheet and the upgrades sheet. Each part is guarded on its own, so a missing component is added
 * even when the other already exists. Static rows go one per id into a map with a parallel name
 * map; upgrade rows are grouped into a list per id.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the companions keyed by id, with their names in the events language for the
    /// analytics events, and each companion's upgrade levels in sheet order.
    /// </summary>
    public class BalancingDataCompanionsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string STATIC_DATA_PATH = "BalancingData/CompanionsStaticBalancing";
        public const string UPGRADES_DATA_PATH = "BalancingData/CompanionsUpgradesBalancing";

        public BalancingDataCompanionsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            // The two checks are independent: only the parts whose component is absent are loaded.
            if (!balancingEntity.hasCompanionsStaticBalancingData)
                AddStaticData(balancingEntity);

            if (!balancingEntity.hasCompanionsUpgradesBalancingData)
                AddUpgradesData(balancingEntity);
        }

        private void AddStaticData(StateEntity balancingEntity)
        {
            balancingEntity.AddCompanionsStaticBalancingData(new Dictionary<int, CompanionsStaticBalancingData>(), new Dictionary<int, string>());
            var balancing = Resources.Load(STATIC_DATA_PATH) as CompanionsStaticBalancing;

            foreach (var data in balancing.DataArray)
            {
                // A repeated id logs an error and keeps the first row, leaving it out of both Map
                // and Names so the two stay key-for-key the same.
                if (balancingEntity.companionsStaticBalancingData.Map.ContainsKey(data.ID))
                {
                    Debug.LogError(string.Format("[Balancing] Entry with id {0} already exists", data.ID));
                    continue;
                }

                balancingEntity.companionsStaticBalancingData.Map.Add(data.ID, data);
                balancingEntity.companionsStaticBalancingData.Names.Add(data.ID, BalancingDataLoadEventsLanguaugeSystem.GetEventsName(data.Name));
            }
        }

        private void AddUpgradesData(StateEntity balancingEntity)
        {
            balancingEntity.AddCompanionsUpgradesBalancingData(new Dictionary<int, List<CompanionsUpgradesBalancingData>>());
            var balancing = Resources.Load(UPGRADES_DATA_PATH) as CompanionsUpgradesBalancing;

            foreach (var data in balancing.DataArray)
            {
                // Repeated ids are expected here and are not an error: rows are grouped per id in
                // sheet order, e.g. rows with ids 4, 4, 7 give id 4 the first two rows and id 7
                // the third.
                var map = balancingEntity.companionsUpgradesBalancingData.Map;
                if (!map.ContainsKey(data.ID))
                {
                    map.Add(data.ID, new List<CompanionsUpgradesBalancingData>());
                }

                map[data.ID].Add(data);
            }
        }
    }
}
