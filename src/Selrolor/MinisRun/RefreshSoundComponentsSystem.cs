/*
 * Keeps sound toggles in step with the Sounds state entity: Initialize pushes its current Boolean
 * value to every ToggleSoundsListener, and each later Boolean event on an entity named Sounds is
 * pushed the same way.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;


namespace Selrolor.MinisRun {
    public class RefreshSoundComponentsSystem : ReactiveSystem<StateEntity>, IInitializeSystem {

        private IGroup<UIEntity> _soundsListeners;
        private StateContext _stateContext;
        private UIContext _uiContext;

        public RefreshSoundComponentsSystem(Contexts contexts) : base(contexts.state) {
            _uiContext = contexts.uI;
            _stateContext = contexts.state;
            _soundsListeners = _uiContext.GetGroup(UIMatcher.ToggleSoundsListener);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            return context.CreateCollector(StateMatcher.Boolean);
        }

        protected override bool Filter(StateEntity entity) {
            // The collector reacts to Boolean on any state entity, including Music; only the
            // entity named Sounds passes.
            return entity.hasName && entity.name.Name == "Sounds";
        }

        protected override void Execute(List<StateEntity> entities) {
            InformListeners(entities);
        }

        public void Initialize() {
            var soundEntities = _stateContext.GetEntitiesWithName("Sounds");
            InformListeners(soundEntities.ToList());
        }

        /// <summary>
        /// Every listener receives each matching entity's value in turn; with no Sounds entity at
        /// startup, no listener is called.
        /// </summary>
        private void InformListeners(List<StateEntity> entities) {
            foreach (StateEntity stateEntity in entities) {
                foreach (UIEntity uiEntity in _soundsListeners.GetEntities()) {
                    uiEntity.toggleSoundsListener.listener.SetState(stateEntity.boolean.Value);
                }
            }
        }
    }
}
