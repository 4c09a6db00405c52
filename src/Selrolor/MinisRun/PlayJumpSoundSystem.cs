/*
 * Requests a jump sound each time a jump input is performed. The sound is chosen from the player
 * entity's jump count in the game context.
 */
using Entitas;

namespace Selrolor.MinisRun {
    public class PlayJumpSoundSystem : ReactiveSystem<InputEntity> {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public PlayJumpSoundSystem(Contexts contexts) : base(contexts.input) {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.InputJumpPerformed.Added());
        }

        protected override bool Filter(InputEntity entity) {
            // Skips the input when the player has no Jumping component, since the count below is
            // read from it.
            return entity.isInputJumpPerformed && gameContext.playerEntity.hasJumping;
        }

        protected override void Execute(System.Collections.Generic.List<InputEntity> entities) {
            foreach(var e in entities) {
                // A Quantity of exactly 1 plays the single jump; 2 or any other value plays the
                // double jump.
                string soundId = gameContext.playerEntity.jumping.Quantity == 1 ? "character_jump" : "character_double_jump";
                stateContext.CreateEntity().AddPlaySoundEffect(soundId);
            }
        }
    }
}
