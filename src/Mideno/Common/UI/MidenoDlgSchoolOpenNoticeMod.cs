/*
 * Model for the school-open notice dialog. It sets its dialog and state keys and takes its text
 * from the school-open activity data.
 */
using UnityEngine;


namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenNoticeMod : MidenoDlgNoticeMod
    {
        protected override void AwakeInit()
        {
            DlgKeyName = "SchoolOpen";
            StateKeyName = "sr-nt";
        }
        protected override void SetNoticeText()
        {
            // NoticeText is filled only by the login-config load in MidenoSchoolOpenData, so it
            // stays null until that load has run.
            ContText = MidenoSingleton<MidenoSchoolOpenData>.Instance.NoticeText;
        }
    }
}
