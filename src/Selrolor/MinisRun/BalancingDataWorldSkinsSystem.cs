/*
 * Copies world skin rows from a Resources asset into a list on the shared balancing entity.
 * Initialize skips the load when the component already exists. The list keeps the asset's row
 * order and keeps duplicate rows, unlike the keyed maps built by the other loaders.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataWorldSkinsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string worldSkinsPath = "BalancingData/WorldSkinsBalancing";

        public BalancingDataWorldSkinsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasWorldSkinsBalancingData)
                return;

            AddWorldSkinData(balancingEntity);
        }

        private void AddWorldSkinData(StateEntity balancingEntity)
        {
            balancingEntity.AddWorldSkinsBalancingData(new List<WorldSkinsBalancingData>());
            var balancing = Resources.Load(worldSkinsPath) as WorldSkinsBalancing;

            foreach (var data in balancing.DataArray)
            {
                // The field is named Map but holds a List, so rows are appended in order with no
                // key or duplicate check.
                balancingEntity.worldSkinsBalancingData.Map.Add(data);
            }
        }
    }
}
