/*
 * Requests the grow power-up sound each time any game entity gets the SizeIncreased component, by
 * creating a state entity with a PlaySoundEffect request.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun {
    public class PlayGrowUpSoundSystem : ReactiveSystem<GameEntity> {
        const string GROW_SOUND_ID = "power_up_grow";
        readonly StateContext stateContext;

        public PlayGrowUpSoundSystem(Contexts contexts) : base(contexts.game) {
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.SizeIncreased.Added());
        }

        protected override bool Filter(GameEntity entity) {
            return true;
        }

        /// <summary>
        /// One request is made per collected entity, so several entities growing in the same cycle
        /// queue the sound several times.
        /// </summary>
        protected override void Execute(List<GameEntity> entities) {
            foreach(var e in entities) {
                stateContext.CreateEntity().AddPlaySoundEffect(GROW_SOUND_ID);
            }
        }
    }
}
