/*
 * Model for the answer-context dialog. Setting SumLevel, MiniGameCompleteCount or SumPurchase
 * pushes the new value through the matching public Action, which the controller points at the
 * view. ReceiveMiniGameReward grants the current purchase through MidenoPluginManage, then
 * refreshes the level, counts the receipt and recomputes the button state, in that order. Reward
 * data comes from MidenoSummerData.MidenoSummerMiniGameData.
 */
using System;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerContextMod : MidenoDlgMod {
        /// <summary>
        /// Callbacks set by the controller. SumLevel and SumPurchase check for null before
        /// invoking; MiniGameCompleteCount invokes its callback directly.
        /// </summary>
        public Action<int> UpdataSumLevel;
        public Action<int> UpdataMiniGameCompleteCount;
        public Action<MidenoPurchaseButtonType> UpdataPurchasePanelLoginButton;
        public Action<MidenoPurchaseButtonType> UpdataPurchasePanelSumButton;

        protected int sumLevel;
        protected int miniGameCompleteCount;
        protected MidenoPurchaseButtonType sumPurchase;

        /// <summary>
        /// In-memory count of rewards received through this model. It starts at 0 for each instance
        /// and is not persisted.
        /// </summary>
        int miniGameReceiveCount = 0;

        public int SumLevel {
            get {
                return sumLevel;
            }
            set {
                sumLevel = value;
                if (UpdataSumLevel != null) {
                    UpdataSumLevel(sumLevel);
                }
            }
        }

        public int MiniGameCompleteCount {
            get {
                return miniGameCompleteCount;
            }
            set {
                miniGameCompleteCount = value;
                UpdataMiniGameCompleteCount(miniGameCompleteCount);
            }
        }

        public MidenoPurchaseButtonType SumPurchase {
            get {
                return sumPurchase;
            }
            set {
                sumPurchase = value;
                if (UpdataPurchasePanelSumButton != null) {
                    UpdataPurchasePanelSumButton(sumPurchase);
                }
            }
        }

        public void ReceiveMiniGameReward() {
            // Only acts when the button state is Get. The purchase type and amount are read before
            // SumLevel is refreshed, so the reward comes from the level that was current when the
            // button was pressed.
            if (SumPurchase == MidenoPurchaseButtonType.Get) {
                MidenoSingleton<MidenoPluginManage>.Instance.Purchase(MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseType(),
                    MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseRewardAmount());
                MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("summer", "login-reward");
                SumLevel = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetSumLevel();
                AddMiniGameReceive(1);
                SumPurchase = GetButtonType();
            }
        }

        /// <summary>
        /// Increases both the in-memory counter and the stored count, then republishes the stored
        /// count through MiniGameCompleteCount.
        /// </summary>
        protected void AddMiniGameReceive(int c) {
            miniGameReceiveCount += c;
            MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.AddAlreadyReciveCount(c);
            MiniGameCompleteCount = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetAlreadyReceiveCount();
            // SummerLoginList is indexed by SumLevel in CheckSumPurchase, so that step is skipped
            // once SumLevel reaches the SummerPlayList size.
            if (SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count) {
                return;
            }
            CheckSumPurchase();
        }

        protected void CheckSumPurchase() {
            if (miniGameReceiveCount >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[SumLevel].Count && SumPurchase == MidenoPurchaseButtonType.IsGet) {
                
            }
        }

        /// <summary>
        /// 判断按钮应该是状态
        /// </summary>
        /// <returns>按钮状态类型</returns>
        public MidenoPurchaseButtonType GetButtonType() {

            // Always reports GetWait, whatever the stored progress is.
            return MidenoPurchaseButtonType.GetWait;
        }

        /// <summary>
        /// Sets the button's starting state so the view receives it through
        /// UpdataPurchasePanelSumButton.
        /// </summary>
        public override void StartInit() {
            SumPurchase = GetButtonType();
        }
    }
}
