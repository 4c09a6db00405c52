/*
 * Turns validated character or companion upgrade purchases into upgrade requests. For each bought
 * upgrade it creates a new state entity holding an UpgradeCharacter or UpgradeCompanion component
 * with the id. No level is changed here. A transaction with both kinds yields two request
 * entities.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class GrantBoughtLevelTransactionSystem : ReactiveSystem<StateEntity> {
    readonly StateContext stateContext;

    public GrantBoughtLevelTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.stateContext = contexts.state;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted
             && (entity.hasBoughtCharacterUpgrade || entity.hasBoughtCompanionUpgrade);
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        if (e.hasBoughtCharacterUpgrade) {
          GrantCharacterUpgrade(e.boughtCharacterUpgrade.CharacterId);
        }

        if (e.hasBoughtCompanionUpgrade) {
          GrantCompanionUpgrade(e.boughtCompanionUpgrade.CompanionId);
        }
      }
    }

    private void GrantCharacterUpgrade(int characterId) {
      // Each request gets a new entity, so several upgrades in one frame stay separate instead of
      // replacing one another.
      StateEntity upgradeCharacterEntity = stateContext.CreateEntity();
      upgradeCharacterEntity.AddUpgradeCharacter(characterId);
    }

    private void GrantCompanionUpgrade(int companionId) {
      StateEntity upgradeCompanionEntity = stateContext.CreateEntity();
      upgradeCompanionEntity.AddUpgradeCompanion(companionId);
    }
  }
}
