/*
 * Loads special-offer rows from a Resources asset into an int-keyed map on the shared balancing
 * entity. Initialize returns early if the component is already attached, so a second run does not
 * reload. Each row is stored under its Id, and a row whose Id is already present is skipped
 * without any log.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataSpecialOffersSystem : IInitializeSystem
    {
        const string DATA_PATH = "BalancingData/SpecialOffersBalancing";

        private readonly StateContext stateContext;

        public BalancingDataSpecialOffersSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasSpecialOffersBalancingData)
                return;

            AddData(balancingEntity);
        }

        private void AddData(StateEntity balancingEntity)
        {
            // The empty map is attached first, and the loop below writes into it through the
            // component.
            balancingEntity.AddSpecialOffersBalancingData(new Dictionary<int, SpecialOffersBalancingData>());

            var balancingData = Resources.Load(DATA_PATH) as SpecialOffersBalancing;

            foreach (var data in balancingData.dataArray)
            {
                // The earliest row for an Id is kept. Rows with Ids 1, 2, 1 give a map of two
                // entries.
                if (balancingEntity.specialOffersBalancingData.Map.ContainsKey(data.Id))
                    continue;

                balancingEntity.specialOffersBalancingData.Map.Add(data.Id, data);
            }
        }
    }
}
