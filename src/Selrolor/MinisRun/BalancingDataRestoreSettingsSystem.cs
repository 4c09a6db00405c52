/*
 * Fills the shared balancing entity with restore-settings amounts, read from a Resources asset. On
 * initialize it skips all work if the component already exists. Otherwise it adds an empty map
 * keyed by RestoreSettings and copies each asset row's int array under that row's key.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BalancingDataRestoreSettingsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string restoreBalancingPath = "BalancingData/RestoreBalancing";

        public BalancingDataRestoreSettingsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasRestoreSettingsBalancingData)
                return;

            AddRestoreSettingsData(balancingEntity);
        }

        //add restore settings
        private void AddRestoreSettingsData(StateEntity balancingEntity)
        {
            // The map is created empty and attached before loading, so the rows are written
            // through the component's Map field. RestoreSettingsComparer decides which keys count
            // as equal.
            balancingEntity.AddRestoreSettingsBalancingData(new Dictionary<RestoreSettings, int[]>(new RestoreSettingsComparer()));
            var balancing = Resources.Load(restoreBalancingPath) as RestoreSettingsBalancing;

            foreach (var data in balancing.DataArray)
            {
                // Dictionary.Add throws on a key that is already present, so two rows with the
                // same RESTORESETTINGS value stop the load at the second one.
                balancingEntity.restoreSettingsBalancingData.Map.Add(data.RESTORESETTINGS, data.Amount);
            }
        }
    }
}
