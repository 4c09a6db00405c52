/// <summary>
/// Three purchase outcomes numbered 0 to 2: purchased, canceled and error.
/// </summary>
public enum PurchaseState {
    Purchased = 0,
    Canceled = 1,
    Error = 2,
}
