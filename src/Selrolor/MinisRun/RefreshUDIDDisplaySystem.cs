/*
 * Turns DisplayUDID UI entities into a Toggle call on every DisplayUDIDListener, marking each
 * trigger entity destroyed so that it acts as a one-shot event.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
    public class RefreshUDIDDisplaySystem : ReactiveSystem<UIEntity> {

        private Entitas.IGroup<UIEntity> udidListeners;
        private readonly UIContext uiContext;

        public RefreshUDIDDisplaySystem(Contexts contexts) : base(contexts.uI) {
            uiContext = contexts.uI;
            udidListeners = uiContext.GetGroup(UIMatcher.DisplayUDIDListener);
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.DisplayUDID);
        }

        protected override bool Filter(UIEntity entity) {
            return true;
        }

        /// <summary>
        /// Listeners are toggled once per run, not once per trigger: two DisplayUDID entities
        /// collected together produce a single Toggle.
        /// </summary>
        protected override void Execute(List<UIEntity> entities) {
            foreach (UIEntity entity in entities) {
                entity.isDestroyed = true;
            }

            foreach (UIEntity entityToInform in udidListeners.GetEntities()) {
                entityToInform.displayUDIDListener.listener.Toggle();
            }
        }
    }
}
