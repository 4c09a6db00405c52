/*
 * Keeps music toggles in step with the Music state entity: Initialize pushes its current Boolean
 * value to every ToggleMusicsListener, and each later Boolean event on an entity named Music is
 * pushed the same way through InformListeners.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;

namespace Selrolor.MinisRun {
    public class RefreshMusicComponentsSystem : ReactiveSystem<StateEntity>, IInitializeSystem {
        private IGroup<UIEntity> _musicListeners;
        private StateContext _stateContext;
        private UIContext _uiContext;

        public RefreshMusicComponentsSystem(Contexts contexts) : base(contexts.state) {
            _uiContext = contexts.uI;
            _stateContext = contexts.state;
            _musicListeners = _uiContext.GetGroup(UIMatcher.ToggleMusicsListener);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
            // Boolean is shared with other named settings such as Sounds, so the name check in
            // Filter is what separates them.
            return context.CreateCollector(StateMatcher.Boolean);
        }

        protected override bool Filter(StateEntity entity) {
            return entity.hasName && entity.name.Name == "Music";
        }

        protected override void Execute(List<StateEntity> entities) {
            InformListeners(entities);
        }

        public void Initialize() {
            var soundEntities = _stateContext.GetEntitiesWithName("Music");
            // ToList turns the name lookup into the List that InformListeners takes, so startup
            // and change events share one path.
            InformListeners(soundEntities.ToList());
        }

        private void InformListeners(List<StateEntity> entities) {
            foreach (StateEntity stateEntity in entities) {
                foreach (UIEntity uiEntity in _musicListeners.GetEntities()) {
                    uiEntity.toggleMusicsListener.listener.SetState(stateEntity.boolean.Value);
                }
            }
        }
    }
}
