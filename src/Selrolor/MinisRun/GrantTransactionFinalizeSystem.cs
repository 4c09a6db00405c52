/*
 * Marks every validated transaction as granted and no longer begun. The other grant systems check
 * !isTransactionGranted when they execute, so this system must run after them in the same frame or
 * they would skip the transaction. Setting TransactionGranted is also what triggers the consume
 * systems.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class GrantTransactionFinalizeSystem : ReactiveSystem<StateEntity> {
    public GrantTransactionFinalizeSystem(Contexts contexts) : base(contexts.state) {
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionValidated.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        e.isTransactionGranted = true;
        e.isTransactionBegin = false;
      }
    }
  }
}
