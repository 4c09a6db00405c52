/*
 * Asks the player to confirm a restore: yes writes a conflict resolution of true on a new state
 * entity, and no simply hides the popup. Button listeners are cleared and rebound on each showing
 * so they never stack.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class RestoreConfirmPopup : BasePopupScreen {
        [SerializeField] private Button yesButton;
        [SerializeField] private Button noButton;

        public override ScreenId Id {
            get { return ScreenId.RestoreConfirmPopup; }
        }

        public override void SetVisible(bool visible) {
            base.SetVisible(visible);

            if(visible) {
                yesButton.onClick.RemoveAllListeners();
                noButton.onClick.RemoveAllListeners();

                yesButton.onClick.AddListener(YesClicked);
                noButton.onClick.AddListener(NoClicked);
            }
        }

        private void YesClicked() {
            // RestoreScreen's restore button sends false on the same component; this popup's yes
            // sends true.
            Contexts.sharedInstance.state.CreateEntity().ReplaceUserStateSolveConflict(true);
        }

        private void NoClicked() {
            SetVisible(false);
        }
    }
}
