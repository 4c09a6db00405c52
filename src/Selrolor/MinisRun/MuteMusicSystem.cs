using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Mutes or unmutes the music through the Master Audio setting that ReplaceLocalUserStateSystem
    /// also writes, then removes the request entity.
    /// </summary>
    public class MuteMusicSystem : ReactiveSystem<StateEntity>
    {
        public MuteMusicSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.MuteMusic.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasMuteMusic;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                PersistentAudioSettings.MusicMuted = e.muteMusic.Mute;
                e.isDestroyed = true;
            }
        }
    }
}
