/*
 * Pauses a running game when the app goes to the background, by setting the world entity's
 * isPaused flag. Returning to the foreground does not unpause.
 */
using UnityEngine;

namespace Selrolor.MinisRun {
    public class PauseIngameOnAppPause : MonoBehaviour {
        void OnApplicationPause(bool pauseStatus) {
            if (pauseStatus) {

                // These checks stop the lookups below from throwing on missing contexts.
                if (null == Contexts.sharedInstance ||
                    null == Contexts.sharedInstance.game ||
                    null == Contexts.sharedInstance.uI
                ) {
                    return;
                }
                
                var worldEntity = Contexts.sharedInstance.game.worldEntity;
                var playerEntity = Contexts.sharedInstance.game.playerEntity;

                var currentBaseDialog = Contexts.sharedInstance.uI.FindCurrentScreen();

                // Pauses only during live play: HUD is the current screen, the game has started
                // and is not already paused, the player is alive, and the intro is over.
                if (null != currentBaseDialog &&
                    null != worldEntity &&
                    !worldEntity.isPaused &&
                    currentBaseDialog is IngameHUD &&
                    null != playerEntity && 
                    !playerEntity.isDead && 
                    worldEntity.isGameStarted &&
                    !GameIntroHelper.IsIntroTime()
                ) {
                    worldEntity.isPaused = true;
                }
            }
        }
    }
}
