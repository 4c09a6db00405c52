/*
 * Reacts to state entities that gain StopMusic. It stops the playlist once per batch, however many
 * requests arrived, then marks every request entity destroyed.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Stops the music playlist on request, then removes the request entity.
    /// </summary>
    public class StopMusicSystem : ReactiveSystem<StateEntity>
    {
        public StopMusicSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.StopMusic.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // Checks that the component is still present when the batch runs, since it may have
            // been removed after being added.
            return entity.hasStopMusic;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            MasterAudio.StopPlaylist();

            foreach (var e in entities)
            {
                e.isDestroyed = true;
            }
        }
    }
}
