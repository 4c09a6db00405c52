/*
 * Fills the shared balancing entity at startup from two Resources assets, the static character
 * sheet and the upgrades sheet. Each part is guarded on its own, so a missing component is added
 * even when the other one already exists. Static rows go one per id into a map with a parallel
 * name map; upgrade rows are grouped into a list per id.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the characters keyed by id, with their names in the events language for the
    /// analytics events, and each character's upgrade levels in sheet order.
    /// </summary>
    public class BalancingDataCharactersSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string STATIC_DATA_PATH = "BalancingData/CharactersStaticBalancing";
        public const string UPGRADES_DATA_PATH = "BalancingData/CharactersUpgradesBalancing";

        public BalancingDataCharactersSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            // The two checks are independent: only the parts whose component is absent are loaded.
            if (!balancingEntity.hasCharacterStaticBalancingData)
                AddStaticData(balancingEntity);

            if (!balancingEntity.hasCharacterUpgradesBalancingData)
                AddUpgradesData(balancingEntity);
        }

        private void AddStaticData(StateEntity balancingEntity)
        {
            balancingEntity.AddCharacterStaticBalancingData(new Dictionary<int, CharactersStaticBalancingData>(), new Dictionary<int, string>());
            var balancing = Resources.Load(STATIC_DATA_PATH) as CharactersStaticBalancing;

            foreach (var data in balancing.DataArray)
            {
                // A repeated id logs an error and keeps the first row, leaving it out of both Map
                // and Names so the two stay key-for-key the same.
                if (balancingEntity.characterStaticBalancingData.Map.ContainsKey(data.ID))
                {
                    Debug.LogError(string.Format("[Balancing] Entry with id {0} already exists", data.ID));
                    continue;
                }

                balancingEntity.characterStaticBalancingData.Map.Add(data.ID, data);
                balancingEntity.characterStaticBalancingData.Names.Add(data.ID, BalancingDataLoadEventsLanguaugeSystem.GetEventsName(data.Name));
            }
        }

        private void AddUpgradesData(StateEntity balancingEntity)
        {
            balancingEntity.AddCharacterUpgradesBalancingData(new Dictionary<int, List<CharactersUpgradesBalancingData>>());
            var balancing = Resources.Load(UPGRADES_DATA_PATH) as CharactersUpgradesBalancing;

            foreach (var data in balancing.DataArray)
            {
                // Repeated ids are expected here and are not an error: rows are grouped per id in
                // sheet order, e.g. rows with ids 1, 1, 2, 1 give id 1 the first, second and
                // fourth rows and id 2 the third.
                var map = balancingEntity.characterUpgradesBalancingData.Map;
                if (!map.ContainsKey(data.ID))
                {
                    map.Add(data.ID, new List<CharactersUpgradesBalancingData>());
                }

                map[data.ID].Add(data);
            }
        }
    }
}
