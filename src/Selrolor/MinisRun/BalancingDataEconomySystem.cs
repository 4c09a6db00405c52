using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the starting values of the economy into the init config map keyed by EnumSettings.
    /// It is the first loader to use the balancing entity, so it creates that entity when there is
    /// none yet.
    /// </summary>
    public class BalancingDataEconomySystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/EconomyBalancing";

        public BalancingDataEconomySystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            if (!stateContext.isBalancingData)
            {
                stateContext.isBalancingData = true;
            }

            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasInitConfigData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            balancingEntity.AddInitConfigData(new Dictionary<EnumSettings, int>());
            var balancing = Resources.Load(BALANCING_DATA_PATH) as EconomyBalancing;

            foreach (var data in balancing.DataArray)
            {
                // A repeated setting is logged and skipped, so the first row for it wins.
                if (balancingEntity.initConfigData.Map.ContainsKey(data.ENUMSETTINGS))
                {
                    Debug.LogError(string.Format("[Balancing] Entry for {0} already exists", data.ENUMSETTINGS));
                    continue;
                }

                balancingEntity.initConfigData.Map.Add(data.ENUMSETTINGS, data.Amount);
            }
        }
    }
}
