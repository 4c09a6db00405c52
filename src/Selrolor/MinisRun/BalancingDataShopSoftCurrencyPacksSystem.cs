/*
 * Builds the soft-currency pack catalogue on the shared balancing entity from a Resources asset.
 * Initialize returns early when the component already exists. Otherwise it attaches an empty
 * int-keyed map and fills it from the asset rows. Each row's Name and Description are replaced in
 * place by their localized strings before storing.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

namespace Selrolor.MinisRun
{
    public class BalancingDataShopSoftCurrencyPacksSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string BALANCING_DATA_PATH = "BalancingData/ShopSoftCurrencyPacksBalancing";

        public BalancingDataShopSoftCurrencyPacksSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            if (balancingEntity.hasShopSoftCurrencyPacksData)
                return;

            AddBalancingData(balancingEntity);
        }

        private void AddBalancingData(StateEntity balancingEntity)
        {
            balancingEntity.AddShopSoftCurrencyPacksData(new Dictionary<int, ShopSoftCurrencyPacksBalancingData>());
            var balancing = Resources.Load(BALANCING_DATA_PATH) as ShopSoftCurrencyPacksBalancing;

            foreach (var data in balancing.DataArray)
            {
                // Duplicate IDs keep the first row. A later row with the same ID is logged as an
                // error and skipped, so it is never localized or stored.
                if (balancingEntity.shopSoftCurrencyPacksData.Map.ContainsKey(data.ID))
                {
                    Debug.LogError(string.Format("[Balancing] Entry with id {0} already exists", data.ID));
                    continue;
                }

                // Both fields hold localization keys in the asset and are overwritten with
                // translated text on the shared row object. Code reading Map afterwards therefore
                // gets display strings.
                data.Name = LocalizationManager.GetTranslation(data.Name);
                data.Description = LocalizationManager.GetTranslation(data.Description);

                balancingEntity.shopSoftCurrencyPacksData.Map.Add(data.ID, data);
            }
        }
    }
}
