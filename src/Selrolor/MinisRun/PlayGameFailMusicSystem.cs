/*
 * On a PlayGameFailMusic marker, creates two state entities: one requests the fail track and the
 * other mutes the "ingame" sound source.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public sealed class PlayGameFailMusicSystem : ReactiveSystem<GameEntity>
    {
        private readonly StateContext stateContext;

        public PlayGameFailMusicSystem(Contexts contexts) : base(contexts.game)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.PlayGameFailMusic.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        /// <summary>
        /// Runs once per batch, so several markers in one frame still produce a single music
        /// request and a single mute request.
        /// </summary>
        protected override void Execute(List<GameEntity> entities)
        {
            stateContext.CreateEntity().AddPlayMusic("chapter1_fail");
            stateContext.CreateEntity().AddMuteSoundSource(true, "ingame");
        }
    }
}
