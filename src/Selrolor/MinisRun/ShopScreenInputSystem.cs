/*
 * Consumes the UI entities created by shop taps and by the exit action, branching on which
 * component each one carries. Chest and coin purchases become transaction entities in the state
 * context, and store purchases become buy request entities. Exit closes the dialog and requests a
 * screen refresh.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Turns a shop entry tap into its purchase: a chest or a coin pack becomes a transaction at
    /// its price, an in-app pack a buy request to the store.
    /// </summary>
    public class ShopScreenInputSystem : ReactiveSystem<UIEntity>
	{
        private readonly StateContext stateContext;

        public ShopScreenInputSystem(Contexts contexts) : base(contexts.uI)
		{
            this.stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.ShopScreen);
		}

		protected override bool Filter(UIEntity entity)
		{
			// Every collected entity is accepted, so an entity flagged ShopScreen without any
			// known component is destroyed without being handled.
			return true;
		}

		protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                // Only the first matching component is handled; this order decides priority if an
                // entity carries several.
                if (e.hasUIChestBought)
                {
                    // The chest id is looked up directly in the gatcha balancing, with no check
                    // that it exists.
                    BuyChest(stateContext.balancingDataEntity.gatchaBalancingData.Map[e.uIChestBought.ChestId]);
                }
                else if (e.hasUISoftCurrencyPackBought)
                {
                    BuySoftCurrencyPack(stateContext.balancingDataEntity.shopSoftCurrencyPacksData.Map[e.uISoftCurrencyPackBought.PackId], e.uISoftCurrencyPackBought.origin);
                }
                else if (e.hasUIIAPBought)
                {
                    stateContext.CreateEntity().AddValvaTorIapBuyRequest(e.uIIAPBought.productId, e.uIIAPBought.origin);
                }
                else if (e.isUIFreeChestOpened)
                {
                    // Expects a FreeChest entity to exist; First throws on an empty result.
                    OpenFreeChest(stateContext.GetEntities(StateMatcher.FreeChest).First().freeChest);
                }
                else if (e.isUIShopScreenExit)
                {
                    Contexts.sharedInstance.uI.CloseDialog(ScreenId.ShopScreen);
                    // The refresh makes RefreshScreenSystem fill whichever screen is on top once
                    // the shop has closed.
                    Contexts.sharedInstance.uI.CreateEntity().isRefreshScreen = true;
                }
				e.isDestroyed = true;
            }
        }

        private void BuyChest(ChestData chestData)
        {
            StateEntity transaction = stateContext.CreateEntity();
            transaction.isTransaction = true;
            // Follows the same rule as the shop display: a positive hard price is charged,
            // otherwise the soft price, so each chest costs one currency only.
            if (chestData.PriceHC > 0)
            {
                transaction.AddHardCurrencyPrice(chestData.PriceHC);
            }
            else
            {
                transaction.AddSoftCurrnecyPrice(chestData.PriceSC);
            }
            transaction.AddBoughtChest(chestData, ChestType.Shop);
            transaction.AddTransactionImage(chestData.AssetName);
            transaction.AddTransactionName(chestData.Name, chestData.ContentDescription);
            transaction.isTransactionBegin = true;
        }

        /// <summary>
        /// A chest that is still locked opens for a rewarded video, which resets its wait once
        /// granted; an unlocked one opens for free and its wait starts again at once.
        /// </summary>
        private void OpenFreeChest(FreeChest freeChest)
        {
            // The free chest is the first balancing chest with a wait time and no price in either
            // currency; First throws if there is none.
            ChestData chestData = stateContext.balancingDataEntity.gatchaBalancingData.Map.Values
                .First(x => x.WaitTime > 0 && x.PriceHC <= 0 && x.PriceSC <= 0);
            StateEntity transaction = stateContext.CreateEntity();
            transaction.isTransaction = true;
            transaction.AddTransactionImage(chestData.AssetName);
            transaction.AddTransactionName(chestData.Name, chestData.ContentDescription);
            if (freeChest.IsLocked)
            {
                // No TransactionBegin is set on this path, unlike the unlocked one.
                transaction.AddBoughtChest(chestData, ChestType.Video);
                transaction.isValvaTorRewardAdsShow = true;
                transaction.AddValvaTorRewardOfferType(ValvaTorRewardOfferType.Chest_Reward);
            }
            else
            {
                transaction.isFreePrice = true;
                transaction.AddBoughtChest(chestData, ChestType.Shop);
                transaction.isTransactionBegin = true;
                stateContext.CreateEntity().isOpenFreeChest = true;
            }
        }

        private void BuySoftCurrencyPack(ShopSoftCurrencyPacksBalancingData pack, RectTransform origin)
        {
            StateEntity transaction = stateContext.CreateEntity();
            transaction.isTransaction = true;
            // A soft currency pack is paid in hard currency: its price is added as a hard currency
            // price and its amount as bought soft currency.
            transaction.AddHardCurrencyPrice(pack.Price);
            transaction.AddBoughtSoftCurrency(pack.Amount);
            transaction.AddTransactionOrigin(origin);
            transaction.isTransactionBegin = true;
        }
    }
}
