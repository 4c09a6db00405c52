/*
 * Reads stamina settings from a Resources asset and stores them as float amounts on the shared
 * balancing entity. Initialize skips loading when the component already exists. Otherwise it
 * attaches a map keyed by StaminaSettings, which uses a custom comparer, and copies each row's
 * Amount under its key.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataStaminaSettingsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string staminaBalancingPath = "BalancingData/StaminaSettingsBalancing";

        public BalancingDataStaminaSettingsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasStaminaSettingsBalancingData)
                return;

            AddStaminaSettingsData(balancingEntity);
        }

        //add stamina settings
        private void AddStaminaSettingsData(StateEntity balancingEntity)
        {
            // StaminaSettingsComparer supplies key equality and hashing for the map instead of the
            // default comparer.
            balancingEntity.AddStaminaSettingsBalancingData(new Dictionary<StaminaSettings, float>(new StaminaSettingsComparer()));
            var balancing = Resources.Load(staminaBalancingPath) as StaminaSettingsBalancing;

            foreach (var data in balancing.DataArray)
            {
                // There is no duplicate check here. Dictionary.Add throws if two rows share a
                // STAMINASETTINGS value, and rows after that one are not loaded.
                balancingEntity.staminaSettingsBalancingData.Map.Add(data.STAMINASETTINGS, data.Amount);
            }
        }
    }
}
