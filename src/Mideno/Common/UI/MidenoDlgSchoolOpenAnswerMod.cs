/*
 * Model for the school-open answer dialog. Its central state, SchoolOpenAnswerButtonType, is
 * loaded for today in StartInit and shown on the view through UpdataAnswerPanelSchoolOpenButton.
 * When that state is Get, OpenAnswerContextDlg marks today as IsGet, hides this dialog, places the
 * context dialog prefab under the same UI container and sends tracking events. Because the state
 * is stored per day, a later StartInit on the same day reads IsGet and the context dialog no
 * longer opens. The reward methods use MidenoSummerData in the same way as the context model.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerMod : MidenoDlgMod {
        public Action<int> UpdataSumLevel;
        public Action<int> UpdataMiniGameCompleteCount;
        public Action<MidenoPurchaseButtonType> UpdataPurchasePanelLoginButton;
        /// <summary>
        /// The controller points this at the view's UpdataPurchasePanelSumButton.
        /// </summary>
        public Action<MidenoPurchaseButtonType> UpdataAnswerPanelSchoolOpenButton;

        protected int sumLevel;
        protected int miniGameCompleteCount;
        /// <summary>
        /// Backing value for SchoolOpenAnswerButtonType. Writes should go through the property so
        /// the view is notified.
        /// </summary>
        protected MidenoPurchaseButtonType schoolOpenAnswerButtonType;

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

        /// <summary>
        /// The setter stores the value and then notifies, so the callback always sees the new
        /// state.
        /// </summary>
        public MidenoPurchaseButtonType SchoolOpenAnswerButtonType {
            get {
                return schoolOpenAnswerButtonType;
            }
            set {
                schoolOpenAnswerButtonType = value;
                if (UpdataAnswerPanelSchoolOpenButton != null) {
                    UpdataAnswerPanelSchoolOpenButton(schoolOpenAnswerButtonType);
                }
            }
        }

        public void ReceiveMiniGameReward() {
            // Guarded by the answer button state. After granting, the state is recomputed from
            // today's stored value.
            if (SchoolOpenAnswerButtonType == MidenoPurchaseButtonType.Get) {
                MidenoSingleton<MidenoPluginManage>.Instance.Purchase(MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseType(),
                    MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetCurrentPurchaseRewardAmount());
                MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("summer", "login-reward");
                SumLevel = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetSumLevel();
                AddMiniGameReceive(1);
                SchoolOpenAnswerButtonType = GetButtonType();
            }
        }

        /// <summary>
        /// Adds c to the session counter and the stored count, then updates MiniGameCompleteCount.
        /// The view displays that count as count/total.
        /// </summary>
        protected void AddMiniGameReceive(int c) {
            miniGameReceiveCount += c;
            MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.AddAlreadyReciveCount(c);
            MiniGameCompleteCount = MidenoSingleton<MidenoSummerData>.Instance.MidenoSummerMiniGameData.GetAlreadyReceiveCount();
            // Stops before CheckSumPurchase indexes SummerLoginList with a SumLevel past the play
            // list size.
            if (SumLevel >= MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count) {
                return;
            }

            CheckSumPurchase();
        }

        protected void CheckSumPurchase() {
            if (miniGameReceiveCount >= MidenoSingleton<MidenoSummerData>.Instance.SummerLoginList[SumLevel].Count && SchoolOpenAnswerButtonType == MidenoPurchaseButtonType.IsGet) {
            }
        }

        /// <summary>
        /// Opens the context dialog only when today's state is Get. Any other state leaves
        /// everything as it is.
        /// </summary>
        public void OpenAnswerContextDlg() {
            if (SchoolOpenAnswerButtonType == MidenoPurchaseButtonType.Get) {
                MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "login-reward");
                // Sets IsGet first and persists it for today, so the button updates and the same
                // day cannot trigger this again after a reload.
                SetAnswerState(MidenoPurchaseButtonType.IsGet);               

                // Hides this dialog rather than destroying it, and keeps its GameObject in
                // MidenoSchoolOpenData.answerDlgGO for other code to reach.
                gameObject.SetActive(false);
                MidenoSingleton<MidenoSchoolOpenData>.Instance.answerDlgGO = gameObject;

                // Loaded by full Resources path. If the prefab is missing, nothing is created, but
                // the counter and time tracking below still run.
                GameObject prefab = Resources.Load<GameObject>(MidenoSingleton<MidenoResourceManager>.Instance.DialogUIPath() + "SchoolOpen/jk-dlg-SchoolOpen-Answer-Context");  //动态的要以这种方式加载
                if (prefab) {
                    GameObject prefabsInstance = (GameObject)GameObject.Instantiate(prefab);
                    // Parented two levels up, so this object needs a parent and a grandparent. The
                    // new dialog sits beside this dialog's own container.
                    prefabsInstance.transform.SetParent(transform.parent.parent);
                    prefabsInstance.transform.localScale = Vector3.one;
                    prefabsInstance.transform.localEulerAngles = Vector3.zero;
                    prefabsInstance.transform.localPosition = Vector3.zero;
                    (prefabsInstance.transform as RectTransform).anchoredPosition = Vector2.zero;
                    (prefabsInstance.transform as RectTransform).sizeDelta = Vector2.zero;
                }

                // Persisted start counter, incremented before sending, so the first start reports
                // 1.
                int i = JKSaveUserPrefs.Instance.GetInt("TestStartKey", 0);
                i++;
                MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "teststart", i);
                JKSaveUserPrefs.Instance.SetInt("TestStartKey", i);

                // 打开时间打点
                DateTime dt = DateTime.UtcNow;
                // UtcNow is already UTC, so ToUniversalTime leaves it unchanged. A fixed tick
                // offset is subtracted, and the integer division by TicksPerSecond truncates the
                // result to whole seconds.
                MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "teststart_time", (dt.ToUniversalTime().Ticks - 621355968000000000L) / TimeSpan.TicksPerSecond);

            }
        }

        /// <summary>
        /// The property setter notifies the view; the value is then stored under today's local
        /// date.
        /// </summary>
        protected void SetAnswerState(MidenoPurchaseButtonType value) {
            SchoolOpenAnswerButtonType = value;
            MidenoSingleton<MidenoSchoolOpenData>.Instance.MidenoDlgSchoolOpenAnswerData.SetAnswerState(System.DateTime.Now, SchoolOpenAnswerButtonType);
        }

        /// <summary>
        /// 判断按钮应该是状态
        /// </summary>
        /// <returns>按钮状态类型</returns>
        public MidenoPurchaseButtonType GetButtonType() {
            // Uses local DateTime.Now, the same clock SetAnswerState writes with, so both build
            // the same day key.
            return MidenoSingleton<MidenoSchoolOpenData>.Instance.MidenoDlgSchoolOpenAnswerData.GetAnswerState(System.DateTime.Now);
        }

        public override void StartInit() {
            // Loads today's stored state; with nothing stored for today, the default 1 applies.
            SchoolOpenAnswerButtonType = MidenoSingleton<MidenoSchoolOpenData>.Instance.MidenoDlgSchoolOpenAnswerData.GetAnswerState(System.DateTime.Now);
        }
    }
}
