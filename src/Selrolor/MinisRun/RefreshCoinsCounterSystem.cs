/*
 * Pushes the coin count to UI listeners: Initialize sends the current value of each Coins state
 * entity to every CoinsListener entity, and afterwards each added Integer on an entity named Coins
 * is forwarded the same way.
 */
using System.Collections.Generic;
using Entitas;


namespace Selrolor.MinisRun {
    public class RefreshCoinsCounterSystem : ReactiveSystem<StateEntity>, IInitializeSystem {

        private readonly IGroup<UIEntity> coinListeners;

        private StateContext stateContext;
        private UIContext uiContext;

        public RefreshCoinsCounterSystem(Contexts contexts) : base(contexts.state) {
            uiContext = contexts.uI;
            stateContext = contexts.state;
            // The group is live, so listeners added later are included; GetEntities takes the
            // members present at call time.
            coinListeners = uiContext.GetGroup(UIMatcher.CoinsListener);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            return context.CreateCollector(StateMatcher.Integer.Added());
        }

        /// <summary>
        /// Integer is shared by several named values, so the name check limits this system to
        /// Coins; an entity without a name is skipped.
        /// </summary>
        protected override bool Filter(StateEntity entity) {
            return entity.hasName && entity.name.Name == "Coins";
        }

        protected override void Execute(List<StateEntity> entities) {
            foreach (StateEntity entity in entities) {
                foreach (UIEntity entityToInform in coinListeners.GetEntities()) {
                    entityToInform.coinsListener.listener.CoinsChanged(entity.integer.Amount);
                }
            }
        }

        public void Initialize() {
            var name = stateContext.GetEntitiesWithName("Coins");
            foreach (StateEntity entity in name) {
                foreach (UIEntity entityToInform in coinListeners.GetEntities()) {
                    entityToInform.coinsListener.listener.CoinsChanged(entity.integer.Amount);
                }
            }
        }
    }
}
