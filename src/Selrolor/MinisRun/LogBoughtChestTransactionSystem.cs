/*
 * Turns each granted chest purchase into analytics events, queued as state entities flagged
 * isValvaTorCall. Execute reads the prices and the prepared rewards off the transaction entity.
 * LogChestData pulls the coin and diamond rewards out of the reward list. Each price and reward
 * helper then reads the current Coins or HardCurrency balance and hands one event to SendEvent.
 * Price events are queued first, then a MidenoPluginManage call is made, then reward events are
 * queued. Race chests put the literal "race" in the label slot and move the rarity name to a later
 * slot.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mideno.Common;
using Mideno.Common.UI;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogBoughtChestTransactionSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;

        public LogBoughtChestTransactionSystem(Contexts contexts) : base(contexts.state)
        {
            this.stateContext = contexts.state;
        }
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            // Fires once per entity when TransactionGranted is added, so a transaction is logged
            // once per grant and not on later changes to it.
            return context.CreateCollector(StateMatcher.TransactionGranted.Added());
        }
        protected override bool Filter(StateEntity entity)
        {
            // Only chest purchases pass: the entity must be a transaction and carry both the chest
            // and its prepared rewards, because Execute reads both without checks.
            return entity.isTransaction && entity.hasBoughtChestPrepared && entity.hasBoughtChest;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var entity in entities)
            {
                // A missing price component counts as 0, which the price helpers treat as not paid
                // in that currency.
                int hardCurrencyPrice = entity.hasHardCurrencyPrice ? entity.hardCurrencyPrice.Amount : 0;
                int softCurrencyPrice = entity.hasSoftCurrnecyPrice ? entity.softCurrnecyPrice.Amount : 0;
                LogChestData(entity.boughtChest.Type, entity.boughtChest.Chest, entity.boughtChestPrepared.PreparedChestRewards, hardCurrencyPrice, softCurrencyPrice);
            }
        }
        
        void LogChestData(ChestType chestType, ChestData boughtChest, List<GeneratedReward> rewards, int hardCurrencyPrice, int softCurrencyPrice)
        {
            // Currency rewards are told apart by Index: 0 is coins and 1 is diamonds. Only the
            // first match of each is used. A missing match, or an amount of zero or less, becomes
            // 0 and later suppresses that reward event.
            GeneratedReward softCurrencyRewardData = rewards.FirstOrDefault(x => x.Type == ItemType.Currency && x.Index == 0);
            GeneratedReward hardCurrencyRewardData = rewards.FirstOrDefault(x => x.Type == ItemType.Currency && x.Index == 1);
            int softCurrencyReward = softCurrencyRewardData != null && softCurrencyRewardData.Amount > 0 ? softCurrencyRewardData.Amount : 0;
            int hardCurrencyReward = hardCurrencyRewardData != null && hardCurrencyRewardData.Amount > 0 ? hardCurrencyRewardData.Amount : 0;
            
            // The rarity label is computed once and shared by every event this purchase sends.
            var chestRarityName = ValvaTorEventsConstants.GetRarityName(chestType, boughtChest.Rarity);
            LogHardCurrencyPrice(hardCurrencyPrice, chestRarityName, hardCurrencyReward, chestType);
            LogSoftCurrencyPrice(softCurrencyPrice, chestRarityName, softCurrencyReward, hardCurrencyPrice, chestType);
            
            /*=========MIDENO Begin==========*/
            MidenoSingleton<MidenoPluginManage>.Instance.HandleWithStringAndAddEvent(ChannelInfo.INSTANCE.MChannel.ToString(), System.DateTime.UtcNow.ToString(),
                null, "hard",
                20);
            MidenoUtil.instance.LogtoMideNoBackGround();
            /*=========MIDENO End==========*/

            LogHardCurrencyReward(hardCurrencyReward, chestRarityName, chestType);
            LogSoftCurrencyReward(softCurrencyReward, chestRarityName, chestType);
        }

        void LogHardCurrencyPrice(int hardCurrencyPrice, string chestRarityName, int hardCurrencyReward, ChestType chestType)
        {
            // A chest not paid with diamonds sends no diamond spend event.
            if (hardCurrencyPrice > 0)
            {
                StateEntity hardCurrencyEntity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
                
                // The change is the negated price, and the reported balance is the stored
                // HardCurrency amount minus this chest's diamond reward; e.g. stored 300, price 50
                // and reward 20 give change -50 and balance 280.
                SendEvent(
                    currencyId: "diamonds",
                    rarity: chestRarityName,
                    currencyChange: -hardCurrencyPrice,
                    newCurrencyBalance: hardCurrencyEntity.integer.Amount - hardCurrencyReward, 
                    chestType);
            }
        }

        void LogSoftCurrencyPrice(int softCurrencyPrice, string chestRarityName, int softCurrencyReward, int hardCurrencyPrice, ChestType chestType)
        {
            // Coins are also logged when neither price is set, so a free chest still yields one
            // spend event with change 0; e.g. soft 0 and hard 0 give a coins event, while soft 0
            // and hard 50 give none.
            if (softCurrencyPrice > 0 || (softCurrencyPrice <= 0 && hardCurrencyPrice <= 0))
            {
                StateEntity softCurrencyEntity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
                
                // As with diamonds, the balance is the stored Coins amount minus this chest's coin
                // reward.
                SendEvent(
                    currencyId: "coins",
                    rarity: chestRarityName,
                    currencyChange: -softCurrencyPrice,
                    newCurrencyBalance: softCurrencyEntity.integer.Amount - softCurrencyReward, 
                    chestType);
            }
        }

        void LogHardCurrencyReward(int hardCurrencyReward, string chestRarityName, ChestType chestType)
        {
            // Reward events report a positive change and the stored balance as is, and are skipped
            // when the reward is 0.
            if (hardCurrencyReward > 0)
            {
                StateEntity hardCurrencyEntity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
                
                SendEvent(
                    currencyId: "diamonds",
                    rarity: chestRarityName,
                    currencyChange: hardCurrencyReward,
                    newCurrencyBalance: hardCurrencyEntity.integer.Amount, 
                    chestType);
            }
        }
        
        void LogSoftCurrencyReward(int softCurrencyReward, string chestRarityName, ChestType chestType)
        {
            if (softCurrencyReward > 0)
            {
                StateEntity softCurrencyEntity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
                
                SendEvent(
                    currencyId: "coins",
                    rarity: chestRarityName,
                    currencyChange: softCurrencyReward,
                    newCurrencyBalance: softCurrencyEntity.integer.Amount, 
                    chestType);
            }
        }

        /// <summary>
        /// Every event shares the "chest" and "gc" labels; the change and balance are widened to
        /// double here.
        /// </summary>
        void SendEvent(string currencyId, string rarity, double currencyChange, double newCurrencyBalance, ChestType chestType)
        {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            // For a Race chest the fourth argument is the type name lowercased and the rarity
            // moves to the seventh; for every other type the rarity is fourth and the seventh is
            // null.
            stateEntity.AddEventCustom(
                "chest",
                "gc",
                currencyId,
                chestType.Equals(ChestType.Race) ? chestType.ToString().ToLower() : rarity,
                currencyChange,
                newCurrencyBalance,
                chestType.Equals(ChestType.Race) ? rarity : null, null, null, false);
        }
    }
}
