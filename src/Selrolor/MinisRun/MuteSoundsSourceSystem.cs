using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Mutes or unmutes one source of sounds, a Master Audio bus such as "ingame", leaving the
    /// others and the music as they are, then removes the request entity.
    /// </summary>
    public class MuteSoundsSourceSystem : ReactiveSystem<StateEntity>
    {
        public MuteSoundsSourceSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.MuteSoundSource.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.hasMuteSoundSource;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.muteSoundSource.Mute)
                {
                    MasterAudio.MuteBus(e.muteSoundSource.SourceId);
                }
                else
                {
                    MasterAudio.UnmuteBus(e.muteSoundSource.SourceId);
                }

                e.isDestroyed = true;
            }
        }
    }
}
