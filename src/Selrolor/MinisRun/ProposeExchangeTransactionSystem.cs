/*
 * Reacts to transactions marked not validated by comparing their hard currency price with the
 * entity named HardCurrency. It takes candidate packs from the response data list and checks them
 * against the shop balancing. It then creates a UI action entity that asks for the
 * buy-hard-currency explanation.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// A transaction allowed to propose an exchange that lacks hard currency opens the explanation
	/// that offers to buy the smallest priced diamond pack covering the diamonds missing.
	/// </summary>
	public class ProposeExchangeTransactionSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;
		private readonly UIContext uiContext;

		public ProposeExchangeTransactionSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
			uiContext = contexts.uI;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(StateMatcher.TransactionNotValidated.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return entity.isTransaction && entity.isTransactionProposeExchangeIfNeeded && entity.hasHardCurrencyPrice;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (var e in entities)
			{
				// The shortfall is price minus balance; for example, a price of 120 with 50 held
				// leaves 70 missing.
				int missing = e.hardCurrencyPrice.Amount - stateContext.GetEntitiesWithName("HardCurrency").SingleEntity().integer.Amount;
				var balancing = stateContext.balancingDataEntity.shopIAPsBalancingData.Map;
				// Keeps only packs whose balancing item types are all currency and whose amount
				// covers the shortfall. Sorting by ascending amount puts the smallest sufficient
				// pack at index 0. Each pack id is looked up directly in the balancing map.
				IAPsData[] packs = TTCR_Util.CreateResponseDataList()
					.Where(iap => balancing[iap.Id].ITEMTYPE.All(type => type == ItemType.Currency) && iap.Amount >= missing)
					.OrderBy(iap => iap.Amount).ToArray();

				UIEntity explanation = uiContext.CreateEntity();
				explanation.isUIAction = true;
				explanation.AddUIDisplayExplanation(ExplanationType.BuyHardCurrency);
				// If no pack is large enough, the explanation still opens, just without an offer
				// attached.
				if (packs.Length > 0)
				{
					explanation.AddUIBuyMissingHardCurrencyExplenation(packs[0]);
				}
			}
		}
	}
}
