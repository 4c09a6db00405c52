/*
 * Runs for each transaction entity that gains TransactionValidated, is flagged
 * isDailyMissionExchange and is not yet granted. ReplaceName overwrites whatever name the
 * transaction carried with DailyMissionDataSend, so the entity can no longer be found under its
 * old name.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  /// <summary>
  /// Turns the validated exchange transaction itself into a daily-mission save request, and has the
  /// open screen read the missions again.
  /// </summary>
  public class GrantDailyMissionExchangeTransactionSystem : ReactiveSystem<StateEntity> {
    public readonly StateContext stateContext;
    public readonly UIContext uiContext;

    public GrantDailyMissionExchangeTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.stateContext = contexts.state;
      this.uiContext = contexts.uI;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      // Passing the matcher without Added still collects on add, which is the Entitas default for
      // CreateCollector.
      return context.CreateCollector(StateMatcher.TransactionValidated);
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionGranted && entity.isDailyMissionExchange;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        ExchangeDailyMission(e);
      }
    }

    private void ExchangeDailyMission(StateEntity entity) {
      entity.isSavedData = true;
      entity.ReplaceName("DailyMissionDataSend");
      uiContext.RefreshScreen();
    }
  }
}
