/*
 * Confirms giving up a level; both buttons act only while IsClickable. Yes closes this popup and
 * the pause screen, then either sends the run back to the home level or shows the end screen,
 * depending on the level's tutorial settings. No only closes the popup.
 */
namespace Selrolor.MinisRun {
public class GiveUpConfirmationPopup : BasePopupScreen
{
	public override ScreenId Id => ScreenId.GiveUpConfirmationPopup;
	
	public void OnYesPressed()
	{
		if (IsClickable)
		{
            uiContext.CloseDialog(this);
            uiContext.CloseDialog(uiContext.GetDialog<PauseScreen>());
            
            // Levels whose after-lose action is ReturnToHomeScreen mark the world dead and
            // returning home, then post a player-lost input. All other levels, including those
            // without level settings, open the end screen and play fail music.
            if (Contexts.sharedInstance.game.worldEntity.hasLevelSettings &&
                Contexts.sharedInstance.game.worldEntity.levelSettings.levelTutorialSettings.AfterLoseAction.Equals(
                    AfterLoseAction.ReturnToHomeScreen))
            {
                Contexts.sharedInstance.game.worldEntity.isDead = true;
                Contexts.sharedInstance.game.worldEntity.isReturnToHomeLevel = true;
                SendPlayerLostEvent();
            }
            else
            {
                UIEntity playerLostEvent = uiContext.CreateEntity();
                playerLostEvent.isEndScreenShow = true;
                playerLostEvent.isUIAction = true;
                Contexts.sharedInstance.game.CreateEntity().isPlayGameFailMusic = true;
            }
		}
	}

	public void OnNoPressed()
	{
		if (IsClickable)
		{
			uiContext.CloseDialog(this);
		}
	}

    private void SendPlayerLostEvent()
    {
        InputEntity playerLostEvent = Contexts.sharedInstance.input.CreateEntity();
        playerLostEvent.isInput = true;
        playerLostEvent.isPlayerLost = true;
        Contexts.sharedInstance.game.CreateEntity().isPlayGameFailMusic = true;
    }
}
}
