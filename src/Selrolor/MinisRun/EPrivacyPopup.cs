using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Closing this popup always returns to the privacy and legal popup.
    /// </summary>
    public class EPrivacyPopup : BasePopupScreen {

        public override ScreenId Id {
            get { return ScreenId.EPrivacyPopup; }
        }

        public override void SetVisible(bool visible) {
            base.SetVisible(visible);

            if(!visible) {
                UIExtensions.OpenDialog<PrivacyAndLegalPopup>(uiContext, true);
            }
        }
    }
}
