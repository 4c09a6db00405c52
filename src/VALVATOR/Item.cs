using System;

namespace VALVATOR
{
    /// <summary>
    /// One reward of a store pack ("coins", "diamonds", "unlock", "chestEpic", "reviveOffer") and
    /// how many it gives.
    /// </summary>
    [Serializable]
    public class Item
    {
        public string name;
        public long amount;
    }
}
