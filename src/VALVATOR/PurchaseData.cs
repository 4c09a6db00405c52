using System;

namespace VALVATOR
{
    /// <summary>
    /// The store's answer to a purchase or a restore.
    /// </summary>
    [Serializable]
    public class PurchaseData
    {
        public string itemId;
        public bool justRestore;
        public PurchaseState purchaseState;
    }
}
