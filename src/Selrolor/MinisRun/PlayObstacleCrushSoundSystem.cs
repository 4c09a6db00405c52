/*
 * Requests the obstacle crush sound once for each game entity that gets the FlyAway component, by
 * creating a state entity with a PlaySoundEffect request.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun {

    public class PlayObstacleCrushSoundSystem : ReactiveSystem<GameEntity> {
        const string CRUSH_SOUND_ID = "obstacle_crush";
        readonly StateContext stateContext;

        public PlayObstacleCrushSoundSystem(Contexts contexts) : base(contexts.game) {
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.FlyAway.Added());
        }

        /// <summary>
        /// Any entity that gained FlyAway qualifies; no further check is made.
        /// </summary>
        protected override bool Filter(GameEntity entity) {
            return true;
        }

        protected override void Execute(List<GameEntity> entities) {
            foreach(var e in entities) {
                stateContext.CreateEntity().AddPlaySoundEffect(CRUSH_SOUND_ID);
            }
        }
    }
}
