/*
 * Each button handler does nothing while IsClickable is false; otherwise it either creates a new
 * UI entity carrying the settings tag and one open flag, or closes this dialog through the UI
 * context.
 */
namespace Selrolor.MinisRun
{
    /// <summary>
    /// Settings with the sound, music, notification and ad-tracking toggles (their own
    /// components) and buttons that SettingsScreenInputSystem routes to contact, privacy and
    /// consent screens.
    /// </summary>
    public class SettingsScreen : BaseScreen
    {
        public override ScreenId Id => ScreenId.SettingsScreen;

        public void OnContactsClicked()
        {
            if (!IsClickable)
                return;
            var uiEntity = CreateSettingsAction();
            uiEntity.isUIOpenContacts = true;
        }

        public void OnPrivacyAndLegalClicked()
        {
            if (!IsClickable)
                return;
            var uiEntity = CreateSettingsAction();
            uiEntity.isUIOpenPrivacyAndLegacy = true;
        }

        public void OnGdprClicked()
        {
            if (!IsClickable)
                return;
            var uiEntity = CreateSettingsAction();
            uiEntity.isUIOpenGdpr = true;
        }

        public void OnCloseClicked()
        {
            if (!IsClickable)
                return;
            uiContext.CloseDialog(this);
        }

        /// <summary>
        /// Each click gets a fresh entity, so two quick clicks make two requests; the tag is set
        /// here for all three open handlers, and the caller adds its one flag.
        /// </summary>
        private UIEntity CreateSettingsAction()
        {
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isSettingsScreen = true;
            return uiEntity;
        }
    }
}
