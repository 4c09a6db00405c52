/*
 * Implemented by MidenoData, whose HaveReward reloads and reports claimable rewards.
 */
namespace Mideno.Common.UI
{
    public interface IMidenoData
    {
        bool HaveReward();
    }
}
