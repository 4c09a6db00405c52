/*
 * Each frame, kills a live player with a view whose position falls below the settings'
 * MinPositionY. It flags the player Dead and UnderTheScreen and creates an input entity with
 * CollisionFeedback set to true.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerUnderMapSystem : IExecuteSystem {

        GameContext gameContext;
        InputContext inputContext;

        public PlayerUnderMapSystem (Contexts contexts) {
            gameContext = contexts.game;
            inputContext = contexts.input;
        }
        
        public void Execute() {
            if (gameContext.playerEntity != null && gameContext.playerEntity.hasView && !gameContext.playerEntity.isDead) {
                
                Transform player = gameContext.playerEntity.view.gameObject.transform;
                
                if (player.position.y < SettingsService.SettingsSO.MinPositionY) {
                    // Setting Dead makes the guard above fail next frame, so this happens once per
                    // death.
                    gameContext.playerEntity.isDead = true;
                    gameContext.playerEntity.isUnderTheScreen = true;
                    
                    var input = inputContext.CreateEntity ();
                    input.isInput = true;
                    input.ReplaceCollisionFeedback (true);
                }
            }
        }
    }
}
