/*
 * Logs a claimed mission reward as a "missions" event and forwards it to the MidenoPluginManage
 * singleton. It reacts to any UIAction and keeps only entities with UIClaimReward. The reward
 * Index is mapped to a currency, and the reported balance is the stored Coins or HardCurrency
 * amount plus the reward.
 */
using System;
using Entitas;
using System.Collections.Generic;
using Mideno.Common;
using Mideno.Common.UI;
using VALVATOR;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogDailyMissionFinishSystem : ReactiveSystem<UIEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;
        
        public LogDailyMissionFinishSystem(Contexts contexts) : base(contexts.uI)
        {
            this.gameContext = contexts.game;
            this.stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            // UIAction covers all UI actions; Filter narrows them to reward claims.
            return context.CreateCollector(UIMatcher.UIAction);
        }
        protected override bool Filter(UIEntity entity)
        {
            return entity.hasUIClaimReward;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                LogEvent(entity);
            }
        }

        void LogEvent(UIEntity rewardEntity)
        {
            RewardData rewardData = rewardEntity.uIClaimReward.data;
            
            string currencyId = string.Empty;
            // An Index other than 0 or 1 keeps these defaults, so the event goes out with an empty
            // currency id and a balance of 0.
            int balanceChange = 0;

            //Let's just assume it is soft currency
            if(rewardData.Index == 0)
            {
                currencyId = "coins";
                balanceChange = GetSoftCurrencyChange(rewardData.Amount);
            }
            //hard currency
            else if(rewardData.Index == 1)
            {
                currencyId = "diamonds";
                balanceChange = GetHardCurrencyChange(rewardData.Amount);
            }
            
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorCall = true;

            // Carries the currency id, the mission id as text, the reward amount, and the stored
            // balance plus the reward.
            stateEntity.AddEventCustom(
                "missions",
                "gc",
                currencyId,
                rewardData.MissionId.ToString(),
                rewardData.Amount,
                balanceChange,
                null, null, null, false);
            
            /*=========MIDENO Begin==========*/
            MidenoSingleton<MidenoPluginManage>.Instance.HandleWithStringAndAddEvent(
                ChannelInfo.INSTANCE.MChannel.ToString(),
                System.DateTime.UtcNow.ToString(),
                rewardData.MissionId.ToString(),
                currencyId,
                rewardData.Amount);
            // After the plugin receives the event, MidenoUIGlobal's background log is triggered.
            MidenoUIGlobal.instance.LogtoMideNoBackGround();
            /*=========MIDENO End==========*/
        }

        /// <summary>
        /// Returns a balance, not a change: stored Coins plus the reward, e.g. 500 plus 100 gives
        /// 600.
        /// </summary>
        int GetSoftCurrencyChange(int amount)
        {
            StateEntity softCurrencyEntity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
            return softCurrencyEntity.integer.Amount + amount;
        }

        /// <summary>
        /// Same as GetSoftCurrencyChange, but for the HardCurrency entity.
        /// </summary>
        int GetHardCurrencyChange(int amount)
        {
            StateEntity hardCurrencyEntity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
            return hardCurrencyEntity.integer.Amount + amount;
        }
    }
}
