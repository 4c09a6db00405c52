namespace Mideno.Common.UI
{
    /// <summary>
    /// Stored progress of one activity part; LoadReward sets haveReward when something is claimable.
    /// </summary>
    public abstract class MidenoData : IMidenoData
    {
        protected bool haveReward;

        public bool HaveReward()
        {
            haveReward = false;
            LoadReward();
            return haveReward;
        }

        public abstract void LoadReward();
    }
}
