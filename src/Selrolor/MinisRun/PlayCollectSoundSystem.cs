/*
 * Turns input-context collisions into collect sounds. When the player hits a collectible, a new
 * state entity is created carrying a PlaySoundEffect with the collectible's own sound id.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun {
    public class PlayCollectSoundSystem : ReactiveSystem<InputEntity> {
        readonly StateContext stateContext;

        public PlayCollectSoundSystem(Contexts contexts) : base(contexts.input) {
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.Collision.Added());
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasCollision;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach(var e in entities) {
                if(IsEntityCollectible(e))
                    stateContext.CreateEntity().AddPlaySoundEffect(e.collision.to.collectSound.SoundId);
            }
        }

        /// <summary>
        /// Both ends of the collision must be non-null before their flags are read. The target must
        /// be collectible and the source must be the player.
        /// </summary>
        bool IsEntityCollectible(InputEntity entity) {
            return entity.hasCollision && entity.collision.to != null && entity.collision.from != null && entity.collision.to.isCollectible && entity.collision.from.isPlayer;
        }
    }
}
