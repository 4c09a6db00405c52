/*
 * Runs at startup in two ordered passes over Resources assets: AddChests builds one ChestData per
 * chest-list row, then AddRewards appends each content-sheet row to its matching chest. The order
 * matters because rewards attach only to entries the first pass created. The whole load is skipped
 * once the entity carries the gatcha component, so neither pass runs again.
 */
using Entitas;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Loads the chests keyed by chest id from the chests list, with their names translated at
    /// load time, then gives each chest its rewards from the chest content sheet. This is the data
    /// that the chest overrides of BalancingDataOverrideConfig replace.
    /// </summary>
    public class BalancingDataChestsSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        public const string CHESTS_LIST_PATH = "BalancingData/ChestsListBalancing";
        public const string CHEST_CONTENT_PATH = "BalancingData/ChestContentBalancing";

        public BalancingDataChestsSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            var balancingEntity = stateContext.balancingDataEntity;
            // Only the component that AddChests adds is checked, so when it is present both passes
            // are skipped together.
            if (balancingEntity.hasGatchaBalancingData)
                return;

            AddChests(balancingEntity);
            AddRewards(balancingEntity);
        }

        private void AddChests(StateEntity balancingEntity)
        {
            // Added before the asset is read, so the map exists even when the chest list has no
            // rows.
            balancingEntity.AddGatchaBalancingData(new Dictionary<int, ChestData>());
            var balancing = Resources.Load(CHESTS_LIST_PATH) as ChestsListBalancing;

            foreach (var data in balancing.DataArray)
            {
                // A repeated chest id logs an error and keeps the first row; rewards for that id
                // later go to the first row's chest.
                if (balancingEntity.gatchaBalancingData.Map.ContainsKey(data.Chestid))
                {
                    Debug.LogError(string.Format("[Balancing] Entry with id {0} already exists", data.Chestid));
                    continue;
                }

                // Name and ContentDescription hold the translated text, not the terms, so a
                // language change after load leaves them as they were. RewardsData starts as an
                // empty list so AddRewards can append to it.
                ChestData chestData = new ChestData
                {
                    Id = data.Chestid,
                    Name = LocalizationManager.GetTranslation(data.Name),
                    ContentDescription = LocalizationManager.GetTranslation(data.Contentdescription),
                    AssetName = data.Assetname,
                    ItemType = data.ITEMTYPE,
                    InitialWaitTime = data.Initialwaittime,
                    WaitTime = data.Waittime,
                    PriceSC = data.Pricesc,
                    PriceHC = data.Pricehc,
                    MinPartsAmount = data.Minpartsamount,
                    MaxPartsAmount = data.Maxpartsamount,
                    RewardsData = new List<ChestRewardData>(),
                    IsVisibleInShop = data.Shopvisibility,
                    Rarity = data.RARITY,
                };
                balancingEntity.gatchaBalancingData.Map.Add(data.Chestid, chestData);
            }
        }

        private void AddRewards(StateEntity balancingEntity)
        {
            // Reads the map AddChests just filled, so AddRewards must run after it.
            var chests = balancingEntity.gatchaBalancingData.Map;
            var balancing = Resources.Load(CHEST_CONTENT_PATH) as ChestContentBalancing;

            foreach (var data in balancing.DataArray)
            {
                // Rewards of a chest that is not in the list are dropped, as in the override.
                if (!chests.ContainsKey(data.Chestid))
                    continue;

                // Rewards are appended in sheet order with no duplicate check, e.g. content rows
                // for chest 5 at sheet positions 2 and 7 give that chest two rewards in that
                // order.
                chests[data.Chestid].RewardsData.Add(new ChestRewardData
                {
                    Group = data.GROUPTYPE,
                    Type = data.ITEMTYPE,
                    Rarity = data.RARITY,
                    Index = data.Index,
                    Probability = data.Probability,
                    AmountMin = data.Amountmin,
                    AmountMax = data.Amountmax,
                });
            }
        }
    }
}
