/*
 * Reacts to Grounded being added to or removed from the player by setting the Falling, Jump and
 * DoubleJump animator flags. Players holding a Jumping component are skipped, since
 * PlayerJumpSystem and PlayerJumpStopSystem set those flags for jumps.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerFallingSystem : ReactiveSystem<GameEntity> {
        
        public PlayerFallingSystem (Contexts contexts) : base(contexts.game) {
        }

        protected override ICollector<GameEntity> GetTrigger (IContext<GameEntity> context) {
            return context.CreateCollector(
                GameMatcher.Grounded.AddedOrRemoved());
        }

        protected override bool Filter (GameEntity entity) {
            return entity.isPlayer && !entity.hasJumping;
        }

        protected override void Execute (List<GameEntity> entities) {
            foreach (var entity in entities) {

                Animator animator = entity.viewLinkAnimator.Component;
                // Losing ground without a jump turns on Falling and picks a JumpAnim of 0 or 1.
                if (!entity.hasGrounded) 
                {
                    animator.SetBool ("Falling", true);
                    animator.SetFloat("JumpAnim", Mathf.Round(Random.Range(0f, 1f)));
                }
                else if (animator.GetBool ("Falling") || animator.GetBool ("Jump"))
                {
                    // On landing, the three air flags are cleared only if Falling or Jump was
                    // still set.
                    animator.SetBool ("Falling", false);
                    animator.SetBool ("Jump", false);
                    animator.SetBool ("DoubleJump", false);
                } 
            }
        }
    }
}
