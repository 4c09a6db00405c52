/*
 * Pushes the hard currency amount to UI listeners: Initialize sends the current value of each
 * HardCurrency state entity to every HardCurrencyListener, and each later Integer event on an
 * entity named HardCurrency is forwarded the same way.
 */
using System.Collections.Generic;
using Entitas;


namespace Selrolor.MinisRun {
    public class RefreshHardCurrencyCounterSystem : ReactiveSystem<StateEntity>, IInitializeSystem {

        private readonly IGroup<UIEntity> hardListeners;
        private StateContext stateContext;
        private UIContext uiContext;

        public RefreshHardCurrencyCounterSystem(Contexts contexts) : base(contexts.state) {
            uiContext = contexts.uI;
            stateContext = contexts.state;
            hardListeners = uiContext.GetGroup(UIMatcher.HardCurrencyListener);
        }

        /// <summary>
        /// Runs once at startup so that listeners existing then show the amount before any change;
        /// listeners created later hear only of the next change.
        /// </summary>
        public void Initialize() {
            var nameEntities = stateContext.GetEntitiesWithName("HardCurrency");
            foreach (StateEntity entity in nameEntities) {
                foreach (UIEntity entityToInform in hardListeners.GetEntities()) {
                    entityToInform.hardCurrencyListener.listener.HardCurrencyChanged(entity.integer.Amount);
                }
            }
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            // CreateCollector without a group event defaults to Added in Entitas, so this behaves
            // like the Added trigger in the coins system.
            return context.CreateCollector(StateMatcher.Integer);
        }

        protected override bool Filter(StateEntity entity) {
            return entity.hasName && entity.name.Name == "HardCurrency";
        }

        protected override void Execute(List<StateEntity> entities) {
            foreach (StateEntity entity in entities) {
                foreach (UIEntity entityToInform in hardListeners.GetEntities()) {
                    entityToInform.hardCurrencyListener.listener.HardCurrencyChanged(entity.integer.Amount);
                }
            }
        }
    }
}
