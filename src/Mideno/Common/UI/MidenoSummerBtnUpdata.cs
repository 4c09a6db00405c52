/*
 * Activity button updater for the summer event. It sets its state keys and blocks auto-show unless
 * the summer data is ready and has notice text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoSummerBtnUpdata : MidenoBtnUpdata
    {
        protected override void InitAwake()
        {
            base.InitAwake();
            StateKeyName = "sr-nt";
            StateKeyNoticeDay = "sr-nd";
        }
        public override bool CanAutoShow()
        {
            // InitAutoShow computes the base AutoShow first, and the checks below can only turn it
            // off, never on.
            InitAutoShow();
            if (!MidenoSingleton<MidenoSummerData>.Instance.DataReady || MidenoSingleton<MidenoSummerData>.Instance.NoticeText == null)
            {
                AutoShow = false;

            }
            return AutoShow;
        }
    }
}
