using System;

namespace Mideno.Common.UI
{
    /// <summary>
    /// Model of an activity's notice. A subclass names its keys in AwakeInit and fills ContText in
    /// SetNoticeText; once shown, the notice is marked as seen under StateKeyName, so the activity
    /// button does not show it again by itself that day.
    /// </summary>
    public abstract class MidenoDlgNoticeMod : MidenoDlgMod
    {
        public Action<string> UpdataNoticeText;

        protected string DlgKeyName;
        protected string StateKeyName;
        protected string ContText;

        protected virtual void Awake()
        {
            AwakeInit();
        }

        protected virtual void AwakeInit()
        {
        }

        protected virtual void SetNoticeText()
        {
        }

        public override void StartInit()
        {
            SetNoticeText();
            if (UpdataNoticeText != null)
            {
                UpdataNoticeText(ContText);
            }
            MidenoUserPrefs.SetBool(StateKeyName, true);
            MidenoSingleton<MidenoPluginManage>.Instance.AddTrackingEvent(DlgKeyName, "notice");
        }
    }
}
