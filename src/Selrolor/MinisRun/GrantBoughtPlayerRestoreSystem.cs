/*
 * Restores the player after a validated, not yet granted purchase of a revive, resurrect or relay
 * by marking the player entity in the game context. Revive and relay set flags, while resurrect
 * adds a PlayerResurrect component with 0f. One transaction can grant several of these, applied in
 * the order revive, resurrect, relay.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class GrantBoughtPlayerRestoreSystem : ReactiveSystem<StateEntity> {
    public GrantBoughtPlayerRestoreSystem(Contexts contexts) : base(contexts.state) {
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted
             && (entity.hasBoughtPlayerResurect || entity.isBoughtPlayerRevive || entity.isBoughtPlayerRelay);
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        if (e.isBoughtPlayerRevive) {
          GrantPlayerRevive();
        }

        if (e.hasBoughtPlayerResurect) {
          GrantPlayerResurect();
        }

        if (e.isBoughtPlayerRelay) {
          GrantPlayerRelay();
        }
      }
    }

    private void GrantPlayerRevive() {
      Contexts.sharedInstance.game.playerEntity.isPlayerRevive = true;
    }

    private void GrantPlayerResurect() {
      // The player must not already have PlayerResurrect, since Entitas Add rejects a component
      // that is already present.
      Contexts.sharedInstance.game.playerEntity.AddPlayerResurrect(0f);
    }

    private void GrantPlayerRelay() {
      Contexts.sharedInstance.game.playerEntity.isPlayerRelay = true;
    }
  }
}
