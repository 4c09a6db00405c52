using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Starts and stops looping sound effects through Master Audio, whose sound group loops the
    /// sound until it is stopped, then removes the request entities.
    /// </summary>
    public class PlayLoopSoundEffectSystem : ReactiveSystem<StateEntity>
    {
        public PlayLoopSoundEffectSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.PlayLoopSoundEffect.Added(), StateMatcher.StopLoopSoundEffect.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasPlayLoopSoundEffect || entity.hasStopLoopSoundEffect;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Requests are handled in the order they were made, so of a start and a stop of one
            // loop in the same frame the later one wins.
            foreach (var e in entities)
            {
                if (e.hasPlayLoopSoundEffect)
                {
                    MasterAudio.PlaySoundAndForget(e.playLoopSoundEffect.SoundId);
                }

                if (e.hasStopLoopSoundEffect)
                {
                    MasterAudio.StopAllOfSound(e.stopLoopSoundEffect.SoundId);
                }

                e.isDestroyed = true;
            }
        }
    }
}
