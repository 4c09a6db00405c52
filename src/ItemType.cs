/// <summary>
/// Four item kinds numbered 0 to 3: currency, character, companion and chest.
/// </summary>
public enum ItemType {
    Currency = 0,
    Character = 1,
    Companion = 2,
    Chest = 3,
}
