/*
 * Drives the answer-context dialog. It finds its topic text and two buttons under fixed child
 * paths and fills the text from the first entry of MidenoSchoolOpenData.SchoolOpenAnswerList. The
 * buttons are registered as Previous and Next for the controller. It can also request that the
 * context dialog prefab be opened through the dialog callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerContextView : MidenoDlgView {

        protected GameObject TextGroup { get; set; }
        protected Text TextContent { get; set; }
        protected MidenoButtonBase JKPreviousButtonAnswer { get; set; }
        protected MidenoButtonBase JKNextButtonAnswer { get; set; }        

        /// <summary>
        /// Child paths must exist in the prefab. If Find returns null, GetComponent throws before
        /// LoadText runs.
        /// </summary>
        public override void AwakeInit() {
            base.AwakeInit();

            TextContent     = transform.Find("Question/Topic").GetComponent<Text>();

            // Previous is taken from the ConfirmPanel object, and Next from the start-answer panel
            // button.
            JKPreviousButtonAnswer  = transform.Find("ConfirmPanel").GetComponent<MidenoButtonBase>();            
            JKNextButtonAnswer      = transform.Find("StartAnswer/jk_ui_StartPanelAnswer").GetComponent<MidenoButtonBase>();

            LoadText();
        }

        protected virtual void Start() {
            
        }

        /// <summary>
        /// Relies on AwakeInit having already found both buttons.
        /// </summary>
        public override void RegisterButton(MidenoButtonActionCallback callback) {
            
            JKPreviousButtonAnswer.RegisterClick(MidenoButtonAction.Previous, callback);
            JKNextButtonAnswer.RegisterClick(MidenoButtonAction.Next, callback);
            base.RegisterButton(callback);
        }

        /// <summary>
        /// The null check is on AnswerContext, but the text comes from SchoolOpenAnswerList[0],
        /// which must hold at least one entry. The five leading spaces indent the topic.
        /// </summary>
        protected void LoadText() {
            if (TextContent != null && MidenoSingleton<MidenoSchoolOpenData>.Instance.AnswerContext != null) {
                TextContent.text = "     " + MidenoSingleton<MidenoSchoolOpenData>.Instance.SchoolOpenAnswerList[0].Topic;
            }
        }

        public void UpdataPurchasePanelSumButton(MidenoPurchaseButtonType midenoReceiveType) {
           
        }

        /// <summary>
        /// The path is relative to the dialog folder, the same path that
        /// MidenoDlgSchoolOpenAnswerMod loads directly.
        /// </summary>
        public void OpenAnswerContextView() { 
            MidenoDialogActionCallback(MidenoDialogAction.Open, "SchoolOpen/jk-dlg-SchoolOpen-Answer-Context");
        }
    }
}
