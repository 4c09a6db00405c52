/*
 * Actions a button tap reports; the base dialog controller handles only Close.
 */
namespace Mideno.Common.UI
{
    public enum MidenoButtonAction
    {
        Close,
        Confirm,
        Ok,
        Previous,
        Next,
        OpenDlg
    }

    public delegate void MidenoButtonActionCallback(MidenoButtonAction action, object data);
}
