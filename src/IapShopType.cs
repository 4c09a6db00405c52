/// <summary>
/// Three shop sections numbered 0 to 2: store, character and companion.
/// </summary>
public enum IapShopType {
    Store = 0,
    Character = 1,
    Companion = 2,
}
