/*
 * Loads the shop in-app purchase rows from a Resources asset into an int-keyed map on the shared
 * balancing entity. Initialize does nothing if that component is already present, so the data is
 * loaded at most once. Each row's Name is swapped for its localized text before the row is stored.
 * Rows whose ID repeats an earlier one are logged and dropped.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

namespace Selrolor.MinisRun
{
    public class BalancingDataShopIAPsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/ShopIAPsBalancing";

        public BalancingDataShopIAPsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasShopIAPsBalancingData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            balancingEntity.AddShopIAPsBalancingData(new Dictionary<int, ShopIAPsBalancingData>());
            var balancing = Resources.Load(BALANCING_DATA_PATH) as ShopIAPsBalancing;

            foreach (var data in balancing.DataArray)
            {
                // The first row with a given ID wins. For example, rows with IDs 3, 5, 3 store two
                // entries, and the second 3 only produces an error log.
                if (balancingEntity.shopIAPsBalancingData.Map.ContainsKey(data.ID))
                {
                    Debug.LogError(string.Format("[Balancing] Entry with id {0} already exists", data.ID));
                    continue;
                }

                // The translation overwrites the key on the row object itself, so later readers of
                // Map see display text, not the localization key.
                data.Name = LocalizationManager.GetTranslation(data.Name);

                balancingEntity.shopIAPsBalancingData.Map.Add(data.ID, data);
            }
        }
    }
}
