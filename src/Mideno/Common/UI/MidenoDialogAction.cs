/*
 * Actions for DialogCallBack; only Open is handled, the others log errors.
 */
namespace Mideno.Common.UI
{
    public enum MidenoDialogAction
    {
        Open,
        ToO7MiniGameWall,
        ToO7Purchase
    }
}
