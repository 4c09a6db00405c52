/*
 * When a transaction that bought a companion unlock is validated, posts a UICompanionUnlocked
 * entity with the companion id to the UI context and asks the UI to refresh. Filter skips
 * transactions already marked granted, so each validation announces the unlock once.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class GrantBoughtCompanionUnlockTransactionSystem : ReactiveSystem<StateEntity> {
    readonly UIContext uiContext;

    public GrantBoughtCompanionUnlockTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.uiContext = contexts.uI;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted && entity.hasBoughtUnlockCompanion;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        GrandUnlockCompanion(e.boughtUnlockCompanion.CompanionId);
      }
    }

    void GrandUnlockCompanion(int compId){
      UIEntity companionUnlockedEntity = Contexts.sharedInstance.uI.CreateEntity();
      companionUnlockedEntity.AddUICompanionUnlocked(compId);
      uiContext.RefreshScreen();
    }
  }
}
