namespace Mideno.Common.UI
{
    /// <summary>
    /// Switches that running activities turn on for the rest of the game.
    /// </summary>
    public class MidenoInfoData
    {
        public bool DoublePurchase { get; protected set; }
        public bool DoubleCoin { get; protected set; }
        public bool MoneyPayPurchase { get; set; }
        public bool ConsumeCoinPurchase { get; set; }

        public void SetDoublePurchase(bool doublePurchase)
        {
            DoublePurchase = doublePurchase;
        }

        public void SetDoubleCoin(bool doubleCoin)
        {
            DoubleCoin = doubleCoin;
        }
    }
}
