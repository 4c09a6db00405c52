/*
 * Shows the remote saved state beside the local one so the player can choose between them. Restore
 * writes a conflict resolution of false, and continue asks to try starting a new game. Both views
 * are refreshed and both listeners rebound on every showing. The ValvaTor entity with a remote
 * user state and the local user state entity must exist when the screen is shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class RestoreScreen : BaseDialog {
        [SerializeField] private Button restoreButton;
        [SerializeField] private Button continueButton;
        [SerializeField] private UserStateView restoreView;
        [SerializeField] private UserStateView currentView;

        private StateContext stateContext {
            get { return Contexts.sharedInstance.state; }
        }

        public override ScreenId Id {
            get { return ScreenId.RestoreScreen; }
        }

        public override void SetVisible(bool visible) {
            base.SetVisible(visible);
            
            if(visible) {
                restoreButton.onClick.RemoveAllListeners();
                continueButton.onClick.RemoveAllListeners();

                restoreButton.onClick.AddListener(OnRestoreButton);
                continueButton.onClick.AddListener(OnContinueButton);

                restoreView.SetData(stateContext.valvaTorEntity.remoteUserState.State);
                currentView.SetData(stateContext.localUserStateEntity.localUserState.StateData);
            }
        }

        private void OnRestoreButton() {
            var stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.ReplaceUserStateSolveConflict(false);
        }

        private void OnContinueButton() {
            var stateEntity = Contexts.sharedInstance.state.CreateEntity();
            stateEntity.isUserStateTryStartNewGame = true;
        }
    }
}
