/*
 * When a transaction that bought a character unlock is validated, posts a UICharacterUnlocked
 * entity with the character id to the UI context and asks the UI to refresh. Filter skips
 * transactions already marked granted, so each validation announces the unlock once.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class GrantBoughtCharacterUnlockTransactionSystem : ReactiveSystem<StateEntity> {
    readonly UIContext uiContext;

    public GrantBoughtCharacterUnlockTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.uiContext = contexts.uI;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted && entity.hasBoughtUnlockCharacter;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        GrandUnlockCharacter(e.boughtUnlockCharacter.CharId);
      }
    }

    void GrandUnlockCharacter(int charId){
      UIEntity characterUnlockedEntity = Contexts.sharedInstance.uI.CreateEntity();
      characterUnlockedEntity.AddUICharacterUnlocked(charId);
      uiContext.RefreshScreen();
    }
  }
}
