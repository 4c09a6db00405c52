namespace Mideno.Common.UI
{
    /// <summary>
    /// The image button of a reward: one component serves as the button and as its shown state.
    /// </summary>
    public class MidenoImageButtonReceive : MidenoButtonBase
    {
    }
}
