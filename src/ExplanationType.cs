/// <summary>
/// Twelve explanation kinds numbered 0 to 11, covering currencies, purchase failures, connectivity,
/// exchanges and limits.
/// </summary>
public enum ExplanationType {
    Parts = 0,
    Coins = 1,
    Gems = 2,
    Chapter = 3,
    IapFail = 4,
    IapCancel = 5,
    IapNotAvailable = 6,
    NoInternet = 7,
    ExchangeDailyMission = 8,
    RewardVideoNotAvailable = 9,
    BuyHardCurrency = 10,
    ChestPurchaseLimitReached = 11,
}
