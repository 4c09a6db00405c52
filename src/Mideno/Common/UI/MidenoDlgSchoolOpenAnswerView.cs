/*
 * Displays the school-open answer dialog. It finds the title text and the start panel under fixed
 * child paths and shows AnswerContext as the title. The start panel's Confirm button is registered
 * with the controller's callback. Model updates arrive through the public Updata* methods, which
 * forward a progress string or a button state to the start panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerView : MidenoDlgView {

        protected GameObject TextGroup { get; set; }
        protected Text TextContent { get; set; }
        protected MidenoPurchasePanel JKStartPanelAnswer { get; set; }      

        public override void AwakeInit() {
            base.AwakeInit();

            // These paths must exist in the prefab; a failed Find throws here.
            TextGroup   = transform.Find("TextGroup").gameObject;
            TextContent = transform.Find("Title/TextContent").GetComponent<Text>();

            JKStartPanelAnswer  = transform.Find("StartAnswer/jk_ui_StartPanelAnswer").GetComponent<MidenoPurchasePanel>();

            LoadText();
        }

        protected virtual void Start() {
            
        }

        public override void RegisterButton(MidenoButtonActionCallback callback) {
            // Confirm from the start panel reaches the controller, which calls the model's
            // OpenAnswerContextDlg.
            JKStartPanelAnswer.RegisterButton(MidenoButtonAction.Confirm, callback);
            base.RegisterButton(callback);
        }

        protected void LoadText() {
            if (TextContent != null && MidenoSingleton<MidenoSchoolOpenData>.Instance.AnswerContext != null) {
                // Concatenating with string.Empty turns AnswerContext into its string form.
                TextContent.text = string.Empty + MidenoSingleton<MidenoSchoolOpenData>.Instance.AnswerContext;
            }
        }

        public void UpdataSumLevel(int index) {
            
        }
        
        public void UpdataMiniGameCompleteCount(int Count) {
            // Builds "received/total" from the given count and the play list size. Example: 2 with
            // a 5-entry list gives "2/5".
            var miniGameTip = string.Format("{0}/{1}", Count, MidenoSingleton<MidenoSummerData>.Instance.SummerPlayList.Count);
            JKStartPanelAnswer.ShowText(miniGameTip);
        }

        public void UpdataPurchasePanelSumButton(MidenoPurchaseButtonType midenoReceiveType) {
            // The start panel shows the given state on its button.
            JKStartPanelAnswer.ShowButton(midenoReceiveType);
        }

        public void OpenAnswerContextView() { 
            MidenoDialogActionCallback(MidenoDialogAction.Open, "SchoolOpen/jk-dlg-SchoolOpen-Answer-Context");
        }
    }
}
