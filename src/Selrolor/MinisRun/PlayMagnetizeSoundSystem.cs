/*
 * Starts or stops the magnet loop sound as the Magnetized component comes and goes on game
 * entities. It does this by creating state entities with loop play or stop requests under one
 * shared sound id.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun {
    public class PlayMagnetizeSoundSystem : ReactiveSystem<GameEntity> {
        const string MAGNETIZE_SOUND_ID = "power_up_magnet_loop";
        readonly StateContext stateContext;

        public PlayMagnetizeSoundSystem(Contexts contexts) : base(contexts.game) {
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.Magnetized.Added(), GameMatcher.Magnetized.Removed());
        }

        protected override bool Filter(GameEntity entity) {
            return true;
        }

        protected override void Execute(List<GameEntity> entities) {
            foreach(var e in entities) {
                // The collector fires on both add and remove, so the current state decides: still
                // magnetized means start, otherwise stop. An entity removed and re-added within
                // one cycle gets a start.
                if(e.hasMagnetized) {
                    stateContext.CreateEntity().AddPlayLoopSoundEffect(MAGNETIZE_SOUND_ID);
                }
                else {
                    stateContext.CreateEntity().AddStopLoopSoundEffect(MAGNETIZE_SOUND_ID);
                }
            }
        }
    }
}
