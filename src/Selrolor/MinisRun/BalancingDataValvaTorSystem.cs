/*
 * Stores one settings row on the shared balancing entity.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the VALVATOR settings row into a single ValvaTorBalancingData component.
    /// </summary>
    public class BalancingDataValvaTorSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string sdkBalancingPath = "BalancingData/ValvaTorBalancing";

        public BalancingDataValvaTorSystem(Contexts context)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasValvaTorBalancingData)
                return;

            AddValvaTorData(balancingEntity);
        }

        private void AddValvaTorData(StateEntity balancingEntity)
        {
            // The component starts with a new, empty ValvaTorBalancingData. The loop below then
            // replaces its Data.
            balancingEntity.AddValvaTorBalancingData(new ValvaTorBalancingData());
            var valvaTorBalancing = Resources.Load(sdkBalancingPath) as ValvaTorBalancing;
            // Every row is assigned in turn, so the last row in DataArray is the one left in Data.
            // An empty array leaves Data at whatever the new object holds.
            foreach (var data in valvaTorBalancing.DataArray)
            {
                balancingEntity.valvaTorBalancingData.Data = data;
            }
        }
    }
}
