/*
 * Adds bought soft and hard currency to the Coins and HardCurrency entities when a transaction is
 * validated and not yet granted, and flags each entity for saving. A transaction may carry both
 * kinds, and each one is granted in turn. When the transaction records a non-null origin
 * RectTransform, a UI action entity is created first to show the currency update starting from
 * that point.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
  public class GrantBoughtCurrencyTransactionSystem : ReactiveSystem<StateEntity> {
    readonly StateContext stateContext;
    readonly UIContext uiContext;

    public GrantBoughtCurrencyTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.uiContext = contexts.uI;
      this.stateContext = contexts.state;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted && (entity.hasBoughtSoftCurrency || entity.hasBoughtHardCurrency);
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        if (e.hasBoughtSoftCurrency) {
          // The animation is optional: without an origin the amount is still granted.
          if (e.hasTransactionOrigin && e.transactionOrigin.Origin != null) {
            AnimateCurrencyUpdate((int)TransactionValueType.Soft, e.boughtSoftCurrency.Amount, e.transactionOrigin.Origin);
          }

          GrantSoftCurrency(e.boughtSoftCurrency.Amount);
        }

        if (e.hasBoughtHardCurrency) {
          if (e.hasTransactionOrigin && e.transactionOrigin.Origin != null) {
            AnimateCurrencyUpdate((int)TransactionValueType.Hard, e.boughtHardCurrency.Amount, e.transactionOrigin.Origin);
          }

          GrantHardCurrency(e.boughtHardCurrency.Amount);
        }
      }
    }

    private void AnimateCurrencyUpdate(int itemIndex, int itemAmount, RectTransform origin) {
      var currencyUpdateAnimation = uiContext.CreateEntity();
      currencyUpdateAnimation.isUIAction = true;
      // The item index is the TransactionValueType value cast to int, the same scheme the chest
      // rewards use for currency.
      currencyUpdateAnimation.AddUIShowCurrencyUpdate(itemIndex, itemAmount, origin, false);
    }

    private void GrantSoftCurrency(int amount) {
      StateEntity coinsEntity = stateContext.GetEntitiesWithName("Coins").SingleEntity();
      int resultAmount = coinsEntity.integer.Amount + amount;
      // ReplaceInteger keeps Entitas change notifications firing for the new total; for example,
      // 100 coins plus 50 gives 150.
      coinsEntity.ReplaceInteger(resultAmount);
      coinsEntity.isToSave = true;
    }

    private void GrantHardCurrency(int amount) {
      StateEntity hardCurrencyEntity = stateContext.GetEntitiesWithName("HardCurrency").SingleEntity();
      int resultAmount = hardCurrencyEntity.integer.Amount + amount;
      hardCurrencyEntity.ReplaceInteger(resultAmount);
      hardCurrencyEntity.isToSave = true;
    }
  }
}
