namespace Selrolor.MinisRun
{
    /// <summary>
    /// The shop's sections; NotDefined names none, so the shop opens where it was.
    /// </summary>
    public enum ShopGroupType
    {
        NotDefined = 0,
        Chests = 1,
        SoftCurrency = 2,
        HardCurrency = 3,
    }
}
