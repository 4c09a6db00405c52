/*
 * Controls the school-open answer dialog. While the dialog is active it links the model's
 * answer-button state callback to the view's button display, and each time events are added it
 * bumps and reports a persisted open counter. A Confirm click is passed to the model's
 * OpenAnswerContextDlg, Ok is ignored, and other actions go to the base controller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerCtl : MidenoDlgCtl<MidenoDlgSchoolOpenAnswerView, MidenoDlgSchoolOpenAnswerMod> {
        protected override void Awake() {
            base.Awake();
        }

        protected override void AddEvent() {
            // The model's SchoolOpenAnswerButtonType setter calls this, so the start panel shows
            // each new state.
            MidenoDlgMod.UpdataAnswerPanelSchoolOpenButton += MidenoDlgView.UpdataPurchasePanelSumButton;

            // Read, increment, write. The first time this runs it reports 1, and the stored value
            // then matches what was sent.
            int i= JKSaveUserPrefs.Instance.GetInt("TestPageKey", 0);
            i++;
            MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent("SchoolOpen", "testpage", i);
            JKSaveUserPrefs.Instance.SetInt("TestPageKey", i);
        }

        protected override void RemoveEvent() {
            MidenoDlgMod.UpdataAnswerPanelSchoolOpenButton -= MidenoDlgView.UpdataPurchasePanelSumButton;
        }

        public override void OnButtonClick(MidenoButtonAction action, object data) {
            switch (action) {
                case MidenoButtonAction.Confirm:
                    // The model decides whether the context dialog actually opens: it only does so
                    // when the state is Get.
                    MidenoDlgMod.OpenAnswerContextDlg();

                    break;
                case MidenoButtonAction.Ok:
                    break;
                default:
                    base.OnButtonClick(action, data);
                    break;
            }           
        }        
    }
}
