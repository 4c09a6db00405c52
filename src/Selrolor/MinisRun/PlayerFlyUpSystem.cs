/*
 * Reacts to InputUp entities in the input context by raising the player's transform while the
 * Flying flag is set. PlayerStartFlyingSystem makes the Rigidbody2D kinematic, so the position is
 * written directly, and PlayerLimitFlyingPositionSystem clamps the vertical range.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerFlyUpSystem : ReactiveSystem<InputEntity> {

        private readonly GameContext gameContext;
        
        public PlayerFlyUpSystem (Contexts contexts) : base(contexts.input) {
            gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.InputUp);
        }

        protected override bool Filter (InputEntity entity) {
            return entity.isInputUp;
        }
        
        /// <summary>
        /// Moves the player in the up direction when he is flying, by the flying vertical speed scaled with the frame time. 
        /// </summary>
        protected override void Execute (List<InputEntity> entities) {
            // The player is moved once per batch, however many InputUp entities were collected.
            GameEntity player = gameContext.playerEntity;
            if(!player.isFlying)
                return;
            
            Vector3 position = player.view.gameObject.transform.position;
            // With FlyingVerticalSpeed 5 and a 0.02 s frame, y rises by 0.1; building a Vector2
            // sets z to 0.
            player.view.gameObject.transform.position = 
                new Vector2 (
                    position.x,
                    position.y + SettingsService.SettingsSO.FlyingVerticalSpeed * Time.deltaTime);      
        }
    }
}
