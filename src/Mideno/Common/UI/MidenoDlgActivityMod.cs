namespace Mideno.Common.UI
{
    /// <summary>
    /// Model of an activity's main dialog; a subclass names its dialog key in AwakeInit.
    /// </summary>
    public abstract class MidenoDlgActivityMod : MidenoDlgMod
    {
        protected string DlgKeyName;

        protected virtual void Awake()
        {
            AwakeInit();
        }

        protected virtual void AwakeInit()
        {
        }
    }
}
