/*
 * Starts a relay purchase when the relay player screen sends input. Unlike the per-entity systems,
 * Execute reads the player's RelayTypeToShow once per batch, builds one transaction for that type
 * and raises the matching counter. It then marks every collected entity destroyed. Hard and soft
 * currency relays get a priced transaction that begins at once. The video relay gets a zero-price
 * transaction that asks for a rewarded ad instead. Every transaction comes from CreateTransation,
 * which marks it as a player relay purchase.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class RelayPlayerInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;

        public RelayPlayerInputSystem(Contexts contexts) : base(contexts.uI)
        {
            this.gameContext = contexts.game;
            this.stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.RelayPlayerScreen);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            GameEntity playerEntity = gameContext.playerEntity;
            
            // Without RelayTypeToShow, or with a type the switch does not list, no transaction is
            // made and the entities are still destroyed.
            if(playerEntity.hasRelayTypeToShow) {
                switch (playerEntity.relayTypeToShow.type)
                {
                    case RelayType.HC:
                        UpdateHCRelay();
                        // The counter is raised as soon as the transaction is created, not when it
                        // completes.
                        CountDoneHCRevives();
                        break;
                    case RelayType.SC:
                        UpdateSCRelay();
                        CountDoneSCRevives();
                        break;
                    case RelayType.Video:
                        UpdateVideoRelay();
                        CountDoneVideoRevives();
                        break;
                }
            }

            foreach (var e in entities)
            {
                e.isDestroyed = true;
            }
        }

        private void UpdateSCRelay()
		{
            RestoreSettingsBalancingDataComponent restoreSettingsBalancingData = Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData;
            // The cost is the first entry of the list stored under RelaySCCost in the restore
            // settings balancing data; UpdateHCRelay reads RelayHCCost the same way.
            int relaySCCost = restoreSettingsBalancingData.Map[RestoreSettings.RelaySCCost][0];
            StateEntity transaction = CreateTransation();
            transaction.AddSoftCurrnecyPrice(relaySCCost);
            transaction.isTransactionBegin = true;
		}

        private void UpdateHCRelay()
		{
            RestoreSettingsBalancingDataComponent restoreSettingsBalancingData = Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData;
            int relayHCCost = restoreSettingsBalancingData.Map[RestoreSettings.RelayHCCost][0];
            StateEntity transaction = CreateTransation();
            transaction.AddHardCurrencyPrice(relayHCCost);
            transaction.isTransactionBegin = true;
		}
		
		private void UpdateVideoRelay()
		{
			StateEntity transaction = CreateTransation();
            // The video path adds a hard currency price of 0 and does not set isTransactionBegin;
            // the entity is marked with the ad flag and the Relay offer type instead.
            transaction.AddHardCurrencyPrice(0);
			transaction.isValvaTorRewardAdsShow = true;
            transaction.AddValvaTorRewardOfferType(ValvaTorRewardOfferType.Relay);
		}
		
		private StateEntity CreateTransation()
		{
            StateEntity transationEntity = stateContext.CreateEntity();
            transationEntity.isTransaction = true;
            transationEntity.isBoughtPlayerRelay = true;

            return transationEntity;
		}

		/// <summary>
        /// increases the number of how many relays were done for Soft Currency
        /// </summary>
        private void CountDoneSCRevives()
        {
			GameEntity playerEntity = gameContext.playerEntity;
            // A missing component counts as 0, so the first soft currency relay stores 1 and a
            // stored 2 becomes 3; the HC and video counters follow the same rule.
            int relaysForSCDone = playerEntity.hasRelaysForSCDone ? playerEntity.relaysForSCDone.Amount : 0;
            playerEntity.ReplaceRelaysForSCDone(relaysForSCDone + 1);
        }
		
		/// <summary>
        /// increases the number of how many relays were done for Hard Currency
        /// </summary>
        private void CountDoneHCRevives()
        {
			GameEntity playerEntity = gameContext.playerEntity;
            int relaysForHCDone = playerEntity.hasRelaysForHCDone ? playerEntity.relaysForHCDone.Amount : 0;
            playerEntity.ReplaceRelaysForHCDone(relaysForHCDone + 1);
        }
		
		/// <summary>
		/// increases the number of how many relays were done for Video
		/// </summary>
		private void CountDoneVideoRevives()
		{
			GameEntity playerEntity = gameContext.playerEntity;
			int relaysForVideoDone = playerEntity.hasRelaysForVideoDone ? playerEntity.relaysForVideoDone.Amount : 0;
			playerEntity.ReplaceRelaysForVideoDone(relaysForVideoDone + 1);
		}
    }
}
