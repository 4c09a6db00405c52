/*
 * Fills the balancing entity's endless stages map once, at initialize, from a resource asset whose
 * rows carry their own stage id. Initialize returns early when the component exists, so a second
 * call keeps the first load.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the endless stages keyed by stage id: stage -1 is the tunnel, 0 the tutorial stage
    /// and 1 the first stage of a run.
    /// </summary>
    public class BalancingDataEndlessStagesSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/EndlessStagesBalancing";

        public BalancingDataEndlessStagesSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasEndlessStagesBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            // The empty map is attached before the loop, and rows are added into it through the
            // component.
            balancingEntity.AddEndlessStagesBalancingData(new Dictionary<int, EndlessStagesBalancingData>());
            var balancing = Resources.Load(BALANCING_DATA_PATH) as EndlessStagesBalancing;

            for (int i = 0; i < balancing.DataArray.Length; i++)
            {
                // Keys come from Stageid, not the row index, so -1 can be a key and ids need not
                // be contiguous. Add throws on a repeated Stageid, so each stage id may appear
                // only once.
                balancingEntity.endlessStagesBalancingData.Map.Add(balancing.DataArray[i].Stageid, balancing.DataArray[i]);
            }
        }
    }
}
