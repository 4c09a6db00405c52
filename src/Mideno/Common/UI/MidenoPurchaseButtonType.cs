namespace Mideno.Common.UI
{
    /// <summary>
    /// Stored in user prefs as its int value: a new day's login state reads 1 (Get) and a new tier
    /// reads 0 (GetWait).
    /// </summary>
    public enum MidenoPurchaseButtonType
    {
        GetWait = 0,
        Get = 1,
        IsGet = 2,
        Hide = 3,
        TimeOut = 4
    }
}
