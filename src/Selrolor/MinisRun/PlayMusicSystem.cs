using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Switches the music to the requested track of the Master Audio playlist, then removes the
    /// request entity.
    /// </summary>
    public class PlayMusicSystem : ReactiveSystem<StateEntity>
    {
        public PlayMusicSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.PlayMusic.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasPlayMusic;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // Each request replaces the track, so the last one of a frame is the one heard.
            foreach (var e in entities)
            {
                MasterAudio.TriggerPlaylistClip(e.playMusic.MusicId);
                e.isDestroyed = true;
            }
        }
    }
}
