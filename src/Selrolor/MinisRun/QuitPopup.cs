/*
 * Turns the two answers of the quit prompt into state flags: yes raises isQuitGameConfirm and no
 * raises isQuitGamePopupHide. The popup neither quits nor closes itself, and taps are ignored
 * while it is not clickable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class QuitPopup : BasePopupScreen {

        public override ScreenId Id {
            get { return ScreenId.QuitPopup; }
        }

        public void OnYesPressed() {
            if(IsClickable) {
                var stateContext = Contexts.sharedInstance.state;
                var stateEntity = stateContext.CreateEntity();
                stateEntity.isQuitGameConfirm = true;
            }
        }

        public void OnNoPressed() {
            if(IsClickable) {
                var stateContext = Contexts.sharedInstance.state;
                var stateEntity = stateContext.CreateEntity();
                stateEntity.isQuitGamePopupHide = true;
            }
        }
    }
}
