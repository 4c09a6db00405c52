/*
 * Activity controller calls OnShow on show and OnClose on disable.
 */
namespace Mideno.Common.UI
{
    public abstract class MidenoDlgActivityView : MidenoDlgView
    {
        public virtual void OnShow()
        {
        }

        public virtual void OnClose()
        {
        }
    }
}
