/*
 * Requests the mega landing sound once for each input entity flagged as Landing, but only while
 * the player has SizeIncreased.
 */
using Entitas;

namespace Selrolor.MinisRun {
    public class PlayMegaLandSoundSystem : ReactiveSystem<InputEntity> {
        const string LAND_SOUND_ID = "character_mega_land";
        readonly StateContext stateContext;
        readonly GameContext gameContext;

        public PlayMegaLandSoundSystem(Contexts contexts) : base(contexts.input) {
            stateContext = contexts.state;
            gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.Landing);
        }

        /// <summary>
        /// The size check reads the player's state at execution time, not at the moment of landing.
        /// </summary>
        protected override bool Filter(InputEntity entity) {
            return entity.isLanding && gameContext.playerEntity.hasSizeIncreased;
        }

        protected override void Execute(System.Collections.Generic.List<InputEntity> entities) {
            foreach(var e in entities) {
                stateContext.CreateEntity().AddPlaySoundEffect(LAND_SOUND_ID);           
            }
        }
    }
}
