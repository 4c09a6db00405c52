/*
 * Reads the utility manager from the valvaTor entity on each run and records the outcome as a new
 * saved-data entity named "AdTrackingEnabledSend". Gate completion copies the SDK's own disabled
 * flag. An ad tracking request reads the "AdTrackingEnabled" setting and pushes its inverse to
 * both the save entity and the SDK.
 */
using Entitas;
using Selrolor.MinisRun;
using System.Collections.Generic;
using VALVATOR;
using VALVATOR.O7ADSDK;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Keeps the saved "AdTrackingEnabledSend" value in step with the SDK. When the gate is done it
    /// reads the SDK state; on an ValvaTorAdTracking request it applies the user's setting to the SDK.
    /// </summary>
    public class ValvaTorAdTrackingSystem : ReactiveSystem<StateEntity> {
        private readonly StateContext stateContext;

        private VALVATORUtilityManager utilityManager;

        public ValvaTorAdTrackingSystem(Contexts context) : base(context.state) {
            stateContext = context.state;
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            return context.CreateCollector(StateMatcher.ValvaTorAdTracking.Added(), StateMatcher.ValvaTorGateDone.Added());
        }

        protected override bool Filter(StateEntity entity) {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<StateEntity> entities) {
            this.utilityManager = stateContext.valvaTorEntity.valvaTorUtilityManager.Manager;

            foreach (StateEntity stateEntity in entities) {
                // An entity that carries both trigger components takes this branch and never
                // reaches the request branch.
                if (stateEntity.hasValvaTorGateDone) {
                    this.SetAdTrackingSaveData(this.utilityManager.IsAdTrackingDisabled());
                } else {
                    StateEntity adTracking = this.stateContext.GetEntitiesWithName("AdTrackingEnabled")
                        .SingleEntity();

                    // In both branches the stored value is the disabled flag. For example, a
                    // setting of true saves false and calls DisableAdTracking(false).
                    this.SetAdTrackingSaveData(!adTracking.boolean.Value);
                    this.utilityManager.DisableAdTracking(!adTracking.boolean.Value);
                }
            }
        }

        private void SetAdTrackingSaveData(bool flag) {
            // Each call makes a fresh saved-data entity instead of replacing an earlier one.
            var saveDataAdTracking = stateContext.CreateEntity();
            saveDataAdTracking.isSavedData = true;
            saveDataAdTracking.AddName("AdTrackingEnabledSend");
            saveDataAdTracking.AddBoolean(flag);
        }
    }
}
