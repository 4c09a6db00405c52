namespace Mideno.Common.UI
{
    /// <summary>
    /// Controller of an activity's notice: the model's text goes to the view.
    /// </summary>
    public abstract class MidenoDlgNoticeCtl<TView, TMod> : MidenoDlgCtl<TView, TMod> where TView : MidenoDlgNoticeView where TMod : MidenoDlgNoticeMod
    {
        protected override void Awake()
        {
            base.Awake();
            AwakeInit();
        }

        protected virtual void AwakeInit()
        {
        }

        protected override void AddEvent()
        {
            MidenoDlgMod.UpdataNoticeText += MidenoDlgView.ShowNoticeText;
        }

        protected override void RemoveEvent()
        {
            MidenoDlgMod.UpdataNoticeText -= MidenoDlgView.ShowNoticeText;
        }
    }
}
