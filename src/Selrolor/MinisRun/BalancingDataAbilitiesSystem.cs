/*
 * Runs once at startup to fill the shared balancing entity with ability data from the
 * AbilitiesBalancing asset under Resources. If the entity already carries the component, nothing
 * is loaded again. Otherwise the component is added with two empty maps keyed by AbilityType, and
 * both are filled row by row from the asset.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the abilities keyed by AbilityType, with their names in the events language, which
    /// also name the abilities a run counts.
    /// </summary>
    public class BalancingDataAbilitiesSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/AbilitiesBalancing";

        public BalancingDataAbilitiesSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            // This guard turns a second Initialize, or data already added by other code, into a
            // no-op.
            if (balancingEntity.hasAbilitiesBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            // The component is added before the asset is read, so both maps exist even when the
            // sheet has no rows.
            balancingEntity.AddAbilitiesBalancingData(new Dictionary<AbilityType, AbilitiesBalancingData>(), new Dictionary<AbilityType, string>());
            var balancing = Resources.Load(BALANCING_DATA_PATH) as AbilitiesBalancing;

            foreach (var data in balancing.DataArray)
            {
                // A repeated AbilityType logs an error and keeps the first row; the later row is
                // left out of both maps, so Map and Names always hold the same keys.
                if (balancingEntity.abilitiesBalancingData.Map.ContainsKey(data.ABILITYTYPE))
                {
                    Debug.LogError(string.Format("[Balancing] Entry for {0} already exists", data.ABILITYTYPE));
                    continue;
                }

                balancingEntity.abilitiesBalancingData.Map.Add(data.ABILITYTYPE, data);
                balancingEntity.abilitiesBalancingData.Names.Add(data.ABILITYTYPE, BalancingDataLoadEventsLanguaugeSystem.GetEventsName(data.Name));
            }
        }
    }
}
