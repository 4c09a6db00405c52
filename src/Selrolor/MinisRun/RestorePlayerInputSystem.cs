/*
 * Turns the player's choice on the restore popup into one of three results: a restore transaction,
 * an end screen request, or a paid transaction left open while the popup stays. Each entity
 * collected on RestorePlayerScreen is weighed against the player's hard currency balance, the
 * restore cost and whether a video restore is available. CreateTransaction reads the same helper
 * values again to choose between a paid transaction and a rewarded ad one. The Count methods raise
 * counters on the player game entity.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class RestorePlayerInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;

        public RestorePlayerInputSystem(Contexts contexts) : base(contexts.uI)
        {
            this.gameContext = contexts.game;
            this.stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.RestorePlayerScreen);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                e.isDestroyed = true;

                int hardCurrencyAmount = stateContext.GetEntitiesWithName("HardCurrency")
                    .SingleEntity().integer.Amount;
                int restoreCost = PlayerRestoreHelper.GetRestoreCost();
                // isResurectForVideo holds the negation of the video availability check, so it is
                // true when no video restore is offered.
                bool isResurectForVideo = !PlayerRestoreHelper.IsRestoreForVideoAvailable();
                // Equality is enough: a balance of 10 against a cost of 10 passes.
                bool hasHardCurrencyAmount = hardCurrencyAmount >= restoreCost;
                bool isRunEndAnyway = e.isUIPlayerRestoreAfterExchange;

                if (isRunEndAnyway && hasHardCurrencyAmount)
                {
                    CreateTransaction();
                    Contexts.sharedInstance.uI.CloseDialog(ScreenId.RestorePlayerPopup);
                    CountDoneHardResurections();
                }
                else if (isRunEndAnyway == false && (hasHardCurrencyAmount || !isResurectForVideo))
                {
                    CreateTransaction();
                    Contexts.sharedInstance.uI.CloseDialog(ScreenId.RestorePlayerPopup);
                    if (isResurectForVideo)
                    {
                        CountDoneHardResurections();
                    }
                    else
                    {
                        CountDoneVideoResurections();
                    }
                }
                else
                {
                    // Reached when the player cannot pay and, without a prior exchange, no video
                    // is available. Example: balance 5, cost 10, no video: a paid transaction is
                    // created with the exchange proposal flag and the popup stays open. After an
                    // exchange, the popup closes and an end screen UI action is requested instead.
                    if (isRunEndAnyway == false)
                    {
                        CreateTransaction();
                    }
                    else if (isRunEndAnyway)
                    {
                        Contexts.sharedInstance.uI.CloseDialog(ScreenId.RestorePlayerPopup);
                        var uiEntity = Contexts.sharedInstance.uI.CreateEntity();
                        uiEntity.isEndScreenShow = true;
                        uiEntity.isUIAction = true;
                    }
                }
            }
        }


        /// <summary>
        /// Creates hard currency transaction based on amount needed
        /// </summary>
        private void CreateTransaction()
        {
            int hardPrice = PlayerRestoreHelper.GetRestoreCost();
            StateEntity transaction = stateContext.CreateEntity();
            transaction.isTransaction = true;
            // With no video restore the transaction costs the restore price, begins at once and
            // carries the exchange proposal flag; otherwise it is free and requests a rewarded ad
            // with the Continue_Run offer type.
            if (!PlayerRestoreHelper.IsRestoreForVideoAvailable())
            {
                transaction.AddHardCurrencyPrice(hardPrice);
                transaction.isTransactionBegin = true;
                transaction.isTransactionProposeExchangeIfNeeded = true;
            }
            else
            {
                transaction.AddHardCurrencyPrice(0);
                transaction.isValvaTorRewardAdsShow = true;
                transaction.AddValvaTorRewardOfferType(ValvaTorRewardOfferType.Continue_Run);
            }

            // The player's isUnderTheScreen flag picks the outcome: a revive flag, or a resurrect
            // component added with 0f.
            if(gameContext.playerEntity.isUnderTheScreen)
            {
                transaction.isBoughtPlayerRevive = true;
            }
            else
            {
              transaction.AddBoughtPlayerResurect(0f);
            }
           
        }


        /// <summary>
        /// increases the number of how many restored were done for Hard Currency
        /// </summary>
        private void CountDoneHardResurections()
        {
            GameEntity playerEntity = gameContext.playerEntity;
            int restoresForHardDone = playerEntity.hasRestoresForHardDone ? playerEntity.restoresForHardDone.Amount : 0;
            playerEntity.ReplaceRestoresForHardDone(restoresForHardDone + 1);
        }
		
		/// <summary>
		/// increases the number of how many restored were done for Video
		/// </summary>
		private void CountDoneVideoResurections()
		{
			GameEntity playerEntity = gameContext.playerEntity;
			int restoresForVideoDone = playerEntity.hasRestoresForVideoDone ? playerEntity.restoresForVideoDone.Amount : 0;
			playerEntity.ReplaceRestoresForVideoDone(restoresForVideoDone + 1);
		}
    }
}
