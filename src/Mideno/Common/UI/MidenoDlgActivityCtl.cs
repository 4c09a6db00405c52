namespace Mideno.Common.UI
{
    /// <summary>
    /// Controller of an activity's main dialog: the view hears when the dialog shows and closes.
    /// </summary>
    public abstract class MidenoDlgActivityCtl<TView, TMod> : MidenoDlgCtl<TView, TMod> where TView : MidenoDlgActivityView where TMod : MidenoDlgActivityMod
    {
        protected override void Awake()
        {
            base.Awake();
            AwakeInit();
        }

        protected virtual void AwakeInit()
        {
        }

        protected override void OnShow()
        {
            base.OnShow();
            MidenoDlgView.OnShow();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            MidenoDlgView.OnClose();
        }
    }
}
