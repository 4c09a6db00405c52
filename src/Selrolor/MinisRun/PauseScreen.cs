using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Shown while the run is paused. Resuming closes it and lets the HUD count the run back in;
    /// giving up asks for confirmation first, and that popup closes this screen too.
    /// </summary>
    public class PauseScreen : BasePopupScreen
    {
        public override ScreenId Id => ScreenId.PausePopup;

        public void OnResumePressed()
        {
            if (!IsClickable)
                return;

            uiContext.CloseDialog(this);
            // The world stays paused until the HUD's countdown ends.
            var hud = uiContext.uIEntity.hUD.hud as IngameHUD;
            if (hud != null)
            {
                hud.ResumeGame();
            }
            else
            {
                Debug.LogError("HUD not found");
            }
        }

        public void OnGiveUpPressed()
        {
            if (!IsClickable)
                return;

            uiContext.OpenDialog<GiveUpConfirmationPopup>();
        }
    }
}
