/*
 * Clears the player's Jumping component and the Jump and DoubleJump animator flags when a Landing
 * input entity appears, as PlayerGroundSystem creates on touchdown; this restores the jump
 * allowance checked by PlayerJumpSystem.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerJumpStopSystem : ReactiveSystem<InputEntity> {
        private readonly GameContext gameContext;
        
        public PlayerJumpStopSystem(Contexts contexts) : base(contexts.input) {
            gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            // Collects every new Input entity; the filter keeps only Landing ones.
            return context.CreateCollector(InputMatcher.Input);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.isLanding;
        }
        
        protected override void Execute(List<InputEntity> entities) {
            GameEntity player = gameContext.playerEntity;

            // Several Landing inputs in one batch are handled once; without Jumping nothing
            // changes.
            if (!player.hasJumping) return;
            
            player.RemoveJumping();
            var animator = player.viewLinkAnimator.Component;
            animator.SetBool ("Jump", false);
            animator.SetBool ("DoubleJump", false);
        }
    }
}
