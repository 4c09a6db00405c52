/*
 * Requests a hit sound for every CollisionFeedback added to an input entity, through a new state
 * entity carrying PlaySoundEffect. The sound id depends on where the contact happened.
 */
using Entitas;

namespace Selrolor.MinisRun {
    public class PlayHitImpactSoundSystem : ReactiveSystem<InputEntity> {
        readonly StateContext stateContext;
        public PlayHitImpactSoundSystem(Contexts contexts) : base(contexts.input) {
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.CollisionFeedback.Added());
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasCollisionFeedback;
        }

        protected override void Execute(System.Collections.Generic.List<InputEntity> entities) {
            foreach (var e in entities) {
                // A low touch point picks the knee sound; every other case picks the head sound.
                string soundId = e.collisionFeedback.TouchPointIsLow ? "character_hit_knee" : "character_hit_head";
                stateContext.CreateEntity().AddPlaySoundEffect(soundId);
            }
        }
    }
}
