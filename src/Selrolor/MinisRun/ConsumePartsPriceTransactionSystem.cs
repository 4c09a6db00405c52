/*
 * Deducts the parts price of a granted transaction from the stored character or companion parts
 * count. It reacts when TransactionGranted is added to a state entity and keeps only unfinished
 * transactions that carry a character or companion parts price. One transaction can carry both
 * prices and pays both. The stored count is not edited in place: each payment reads the current
 * total and creates a new save-request entity holding the reduced amount.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class ConsumePartsPriceTransactionSystem : ReactiveSystem<StateEntity> {
    readonly StateContext stateContext;

    public ConsumePartsPriceTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.stateContext = contexts.state;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionGranted.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionComplete && (entity.hasCharacterPartsPrice || entity.hasCompanionPartsPrice);
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        if (e.hasCharacterPartsPrice) {
          ConsumeCharacterPartsPrice(e.characterPartsPrice.CharacterId, e.characterPartsPrice.Amount);
        }

        if (e.hasCompanionPartsPrice) {
          ConsumeCompanionPartsPrice(e.companionPartsPrice.CompanionId, e.companionPartsPrice.Amount);
        }
      }
    }

    /// <summary>
    /// Expects exactly one entity named CharPartsData plus the id, for example CharPartsData3,
    /// because SingleEntity gives null when none exists and the integer read then fails.
    /// </summary>
    private void ConsumeCharacterPartsPrice(int characterId, int amount) {
      string label = "CharPartsData" + characterId;
      StateEntity charPartsDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();
      // With 30 stored parts and a price of 10 the request carries 20, while the source entity
      // itself still holds 30.
      int amountResult = charPartsDataEntity.integer.Amount - amount;

      var saveChartPartsEntity = stateContext.CreateEntity();
      saveChartPartsEntity.isSavedData = true;
      saveChartPartsEntity.AddLabel("CharPartsData" + characterId);
      // The label identifies which parts record to save, while every such request shares the name
      // CharPartsDataSend; the companion path below follows the same pattern with CompPartsData.
      saveChartPartsEntity.AddName("CharPartsDataSend");
      saveChartPartsEntity.AddInteger(amountResult);
    }

    private void ConsumeCompanionPartsPrice(int companionId, int amount) {
      string label = "CompPartsData" + companionId;
      StateEntity compPartsDataEntity = stateContext.GetEntitiesWithName(label).SingleEntity();
      int amountResult = compPartsDataEntity.integer.Amount - amount;

      var saveCompPartsEntity = stateContext.CreateEntity();
      saveCompPartsEntity.isSavedData = true;
      saveCompPartsEntity.AddLabel("CompPartsData" + companionId);
      saveCompPartsEntity.AddName("CompPartsDataSend");
      saveCompPartsEntity.AddInteger(amountResult);
    }
  }
}
