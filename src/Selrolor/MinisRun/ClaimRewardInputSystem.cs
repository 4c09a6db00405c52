/*
 * Grants rewards from claim-reward UI actions by turning each one into a state-context
 * transaction. Currency is granted as soft or hard currency depending on its index, and a chest is
 * looked up in the gacha balancing map. Screen refresh requests are merged, so the whole batch
 * causes at most one refresh.
 */
using System.Collections.Generic;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ClaimRewardInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly UIContext uiContext;

        public ClaimRewardInputSystem( Contexts contexts ) : base( contexts.uI )
        {
            this.uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.UIAction);
        }

        protected override bool Filter(UIEntity entity)
        {
            return entity.hasUIClaimReward;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            bool shouldRefreshScreen = false;
            foreach (var entity in entities)
            {
                // Example: with three claims where only the second asks for a refresh, one refresh
                // happens after the loop. Once the flag is true, later entities' flags are not
                // read, but their rewards are still claimed.
                shouldRefreshScreen = shouldRefreshScreen || entity.uIClaimReward.shouldRefreshScreen;
                ClaimReward(entity.uIClaimReward.data, entity.uIClaimReward.origin);
                entity.isDestroyed = true;
            }

            if (shouldRefreshScreen)
            {
                uiContext.RefreshScreen();
            }
        }

        private void ClaimReward(RewardData data, RectTransform origin)
        {
            // Reward types other than Currency and Chest fall through without creating any
            // transaction.
            switch (data.Type)
            {
                case ItemType.Currency:
                    ClaimCurrency(data, origin);
                    break;
                case ItemType.Chest:
                    ClaimChest(data, origin);
                    break;
            }
        }

        private void ClaimCurrency(RewardData data, RectTransform origin)
        {
            // Currency index 0 means soft currency and index 1 means hard currency. Any other
            // index is ignored.
            if (data.Index == 0)
            {
                var softCurrencyEntity = CreateTransaction();
                softCurrencyEntity.AddBoughtSoftCurrency(data.Amount);
                softCurrencyEntity.AddTransactionOrigin(origin);
            }
            else if (data.Index == 1)
            {
                var entity = CreateTransaction();
                entity.AddBoughtHardCurrency(data.Amount);
                entity.AddTransactionOrigin(origin);
            }
        }

        private void ClaimChest(RewardData data, RectTransform origin)
        {
            // The chest is looked up by the reward index in the gacha balancing map and is always
            // bought as a LevelUp chest. The origin is not used on this path.
            ChestData chestData = Contexts.sharedInstance.state.balancingDataEntity.gatchaBalancingData.Map[data.Index];
            var entity = CreateTransaction();
            entity.AddBoughtChest(chestData, ChestType.LevelUp);
        }

        private StateEntity CreateTransaction()
        {
            // Both transaction flags are set here, before the caller adds the bought component and
            // the origin.
            var entity = Contexts.sharedInstance.state.CreateEntity();
            entity.isTransaction = true;
            entity.isTransactionBegin = true;
            return entity;
        }
    }
}
