/*
 * Controls the answer-context dialog. While the dialog's events are registered, the model's
 * SumButton callback is hooked to the view's handler. Previous and Next clicks stop here and do
 * nothing, and every other action goes on to the base controller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoDlgSchoolOpenAnswerContextCtl : MidenoDlgCtl<MidenoDlgSchoolOpenAnswerContextView, MidenoDlgSchoolOpenAnswerContextMod> {
        protected override void Awake() {
            base.Awake();
        }

        protected override void AddEvent() {
            // Must be undone in RemoveEvent with the same pair. Otherwise the model's delegate
            // keeps a reference to the view's handler and keeps calling it.
            MidenoDlgMod.UpdataPurchasePanelSumButton += MidenoDlgView.UpdataPurchasePanelSumButton;
        }

        protected override void RemoveEvent() {
            MidenoDlgMod.UpdataPurchasePanelSumButton -= MidenoDlgView.UpdataPurchasePanelSumButton;
        }

        private void OpenAnswerContextDlg() {
            MidenoDlgView.OpenAnswerContextView();
        }

        /// <summary>
        /// Previous and Next are registered by the view in RegisterButton. Handling them here keeps
        /// them from reaching base.OnButtonClick.
        /// </summary>
        public override void OnButtonClick(MidenoButtonAction action, object data) {
            switch (action) {
                case MidenoButtonAction.Previous:
                    break;
                case MidenoButtonAction.Next:
                    break;
                default:
                    base.OnButtonClick(action, data);
                    break;
            }
        }
    }
}
