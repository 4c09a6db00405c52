/*
 * Auto-show rules for the school-open entry button. It sets the two state key names the base
 * button logic works with, and it blocks auto-show whenever the school-open data is not ready or
 * has no notice text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI {
    public class MidenoSchoolOpenBtnUpdata : MidenoBtnUpdata
    {
        protected override void InitAwake()
        {
            base.InitAwake();
            // Set after base.InitAwake, so these values replace anything the base assigns.
            StateKeyName        = "sr-nt";
            StateKeyNoticeDay   = "sr-nd"; 
        }       

        public override bool CanAutoShow()
        {
            // InitAutoShow sets the base value of AutoShow, and the checks below can only turn it
            // off.
            InitAutoShow();
            if (!MidenoSingleton<MidenoSchoolOpenData>.Instance.DataReady || MidenoSingleton<MidenoSchoolOpenData>.Instance.NoticeText == null)
            {
                AutoShow = false;
            }
            return AutoShow;
        }
    }
}
