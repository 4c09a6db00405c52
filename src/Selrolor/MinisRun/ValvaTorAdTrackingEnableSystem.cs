/*
 * Answers one-shot UI requests about whether ad tracking may be enabled. Each UI entity that gains
 * a ValvaTorAdTrackingActiveListener gets the result through its listener and is then marked
 * destroyed.
 */
using Entitas;
using Selrolor.MinisRun;
using System.Collections.Generic;
using VALVATOR;
using VALVATOR.O7ADSDK;

namespace Selrolor.MinisRun {
    public class ValvaTorAdTrackingEnableSystem : ReactiveSystem<UIEntity>
    {
        public readonly StateContext stateContext;

        public ValvaTorAdTrackingEnableSystem(Contexts contexts) : base(contexts.uI) {
            stateContext = contexts.state;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.ValvaTorAdTrackingActiveListener);
        }

        protected override bool Filter(UIEntity entity) {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<UIEntity> entities) {
            foreach (UIEntity uiEntity in entities) {
                StateEntity stateEntity = this.stateContext.valvaTorEntity;
                VALVATORGateManager gateManager = stateEntity.valvaTorAgeGateManager.Manager;
                VALVATORGdprManager gdprManager = stateEntity.valvaTorGdprManager.manager;

                // This is true only when GDPR consent is not required and the user passed the age
                // gate. For example, a user who still needs consent gets false even after passing
                // the gate.
                bool enable = !gdprManager.IsGdprConsentRequired() && gateManager.DidUserPassAgeGate();

                uiEntity.valvaTorAdTrackingActiveListener.listener.EnableAdTracking(enable);
                uiEntity.isDestroyed = true;
            }
        }
    }
}
