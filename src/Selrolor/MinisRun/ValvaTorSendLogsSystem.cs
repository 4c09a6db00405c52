/*
 * Forwards log-sending requests to the SDK utility manager. Each state entity that gains
 * ValvaTorSendLogs and is flagged isValvaTorCall has its recipient, subject, body, attachment
 * paths and request code passed to SendLogs. The manager is cached from the valvaTor entity, first
 * in Initialize and then by a retry in Execute.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;

namespace Selrolor.MinisRun {
  public class ValvaTorSendLogsSystem : ReactiveSystem<StateEntity>, IInitializeSystem {
    private readonly StateContext stateContext;
    private VALVATORUtilityManager utilityManager;

    public ValvaTorSendLogsSystem(Contexts context) : base(context.state) {
      stateContext = context.state;
    }

    public void Initialize() {
      if (stateContext.valvaTorEntity == null) return;
      // The cached manager stays null until a valvaTor entity exists, and Execute checks for this
      // before each batch.
      utilityManager = stateContext.valvaTorEntity.valvaTorUtilityManager.Manager;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      // A bare matcher collects on the group's added event, so this fires when the component is
      // added to an entity.
      return context.CreateCollector(StateMatcher.ValvaTorSendLogs);
    }

    protected override bool Filter(StateEntity entity) {
      // Only entities marked isValvaTorCall are forwarded.
      return entity.isValvaTorCall;
    }

    protected override void Execute(List<StateEntity> entities) {
      // The SDK entity may come after Initialize; without it the requests are dropped.
      if (utilityManager == null) Initialize();
      if (utilityManager == null) return;
      foreach (StateEntity stateEntity in entities) {
        ValvaTorSendLogsComponent sendLogsComponent = stateEntity.valvaTorSendLogs;

        utilityManager.SendLogs(sendLogsComponent.recipientEmail,
          sendLogsComponent.subject,
          sendLogsComponent.body,
          sendLogsComponent.attachmentPaths,
          sendLogsComponent.requestCode);
      }
    }
  }
}
