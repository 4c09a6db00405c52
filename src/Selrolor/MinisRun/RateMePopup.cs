/*
 * Records which rating answer the player picked (now, later, dislike or close) as a distinct flag
 * on a new state entity, then closes through the input system. None of the handlers check
 * clickability, so every tap raises its flag.
 */
using UnityEngine;

namespace Selrolor.MinisRun {
    public sealed class RateMePopup : BaseScreen {
        private StateContext stateContext {
            get { return Contexts.sharedInstance.state; }
        }

        public override ScreenId Id {
            get { return ScreenId.RateMePopup; }
        }

        public void OnRateMeNowClicked() {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorRateMeNow = true;
            CloseDialog();
        }

        public void OnRateMeLaterClicked() {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorRateMeLater = true;
            CloseDialog();
        }

        public void OnIdontLikeItClicked() {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorRateMeDontLike = true;
            CloseDialog();
        }

        public void OnCloseClicked() {
            StateEntity stateEntity = stateContext.CreateEntity();
            stateEntity.isValvaTorRateMeClosed = true;
            CloseDialog();
        }

        /// <summary>
        /// Closing is done by a new input entity flagged isInput and isGoBack, not by a direct
        /// close, so the close is left to whatever handles go-back input.
        /// </summary>
        void CloseDialog() {
            InputEntity inputEntity = Contexts.sharedInstance.input.CreateEntity();
            inputEntity.isInput = true;
            inputEntity.isGoBack = true;
        }
    }
}
