/*
 * Starts gameplay music when the player is relayed, resurrected or revived, or when a
 * PlayGameMusic marker appears. It also unmutes the "ingame" source that the fail and win systems
 * mute.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public sealed class PlayGameMusicSystem : ReactiveSystem<GameEntity>
    {
        private readonly StateContext stateContext;

        private readonly string[] possibleMusics = new string[] { "chapter1", "chapter2", "chapter3", "chapter4", "chapter5", "chapter6", "chapter7" };

        public PlayGameMusicSystem(Contexts contexts) : base(contexts.game)
        {
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.PlayerRelay.Added(),
                GameMatcher.PlayerResurrect.Added(), GameMatcher.PlayerRevive.Added(),
                GameMatcher.PlayGameMusic.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // During the intro the first track always plays. Otherwise Random.Range with int
            // bounds excludes the upper bound, so it picks an index from 0 to 6 among the seven
            // tracks. Runs once per batch.
            stateContext.CreateEntity().AddPlayMusic(
                GameIntroHelper.IsIntroTime() ? possibleMusics[0] : possibleMusics[Random.Range(0, possibleMusics.Length)]);
            stateContext.CreateEntity().AddMuteSoundSource(false, "ingame");
        }
    }
}
