using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Mutes or unmutes all sound effects through the Master Audio mixer, the setting that
    /// ReplaceLocalUserStateSystem also writes, then removes the request entity.
    /// </summary>
    public class MuteSoundEffectsSystem : ReactiveSystem<StateEntity>
    {
        public MuteSoundEffectsSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.MuteSound.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasMuteSound;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                PersistentAudioSettings.MixerMuted = e.muteSound.Mute;
                e.isDestroyed = true;
            }
        }
    }
}
