/*
 * Reacts to PlaySoundEffect components added in the state context. Each sound id is played through
 * Master Audio, and each entity is then flagged destroyed so that its sound plays once.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Plays each requested sound effect once through Master Audio, then removes the request
    /// entity.
    /// </summary>
    public class PlaySoundEffectSystem : ReactiveSystem<StateEntity>
    {
        public PlaySoundEffectSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.PlaySoundEffect.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // The component is checked again because it may have been removed after collection.
            return entity.hasPlaySoundEffect;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                // No handle is kept, so several requests in one frame each play their own
                // instance.
                MasterAudio.PlaySoundAndForget(e.playSoundEffect.SoundId);
                e.isDestroyed = true;
            }
        }
    }
}
