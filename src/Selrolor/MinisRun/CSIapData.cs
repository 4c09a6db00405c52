namespace Selrolor.MinisRun
{
    /// <summary>
    /// How a character or companion is sold for real money, if it is: the store product and its
    /// price text, the pack it comes in and any special offer running on it.
    /// </summary>
    public class CSIapData
    {
        public bool IsIap { get; set; }
        public string IapProductId { get; set; }
        public string IapProductPrice { get; set; }
        public IapPacks IapPack { get; set; }
        public CSSpecialOfferData SpecialOfferData { get; set; }
    }
}
