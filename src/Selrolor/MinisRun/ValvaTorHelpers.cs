/*
 * Static helpers that query the ad SDK's state and call into Java code through Unity's Android
 * bridge. The reward video check reads the rewarded ad manager from the valvaTor entity. The web
 * view opener calls a static Java method directly.
 */
using VALVATOR.O7ADSDK;
using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// Class for calling native plugins.
    /// </summary>
    public static class ValvaTorHelpers {
        #region VALVATOR TOM AND RUN

        #region Tom and Run Helpers

        /// <summary>
        /// Checks if reward video is ready to show.
        /// </summary>
        public static bool IsRewardVideoReadyToShow() {
            StateContext stateContext = Contexts.sharedInstance.state;

            if (stateContext.valvaTorEntity == null) {
                return false;
            }

            if (!stateContext.valvaTorEntity.hasValvaTorRewardedAdManager) {
                return false;
            }

            O7ADRewardAdManager rewardedAdManager = stateContext.valvaTorEntity.valvaTorRewardedAdManager.Manager;

            // A video counts as ready only when the fetched flag on the entity and the manager's
            // own loaded check both say so.
            if (stateContext.valvaTorEntity.isValvaTorRewardAdFetched && rewardedAdManager.IsVideoLoaded()) {
                return true;
            }

            return false;
        }
        #endregion

        #region Tom and Run Video gallery

        public static void ShowWebView(WebViewItemType type) {
            AndroidJavaObject classIlrd = new AndroidJavaObject("com.outfit7.talkingtomcandyrun.VALVATORHandler", new object[0]);

            // The enum is sent as its integer value in text; for example, an underlying value of 2
            // becomes "2".
            string strTemp = ((int)type).ToString();
            classIlrd.CallStatic("openO7WebSoftViewDialog", strTemp);

            Debug.Log($"[VALVATOR] ShowWebView({strTemp})");
        }

        #endregion

        #endregion
    }
}
