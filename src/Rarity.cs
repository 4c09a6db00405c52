/// <summary>
/// None is -1; Free through Legendary equal the MidenoChestType values 0 to 4.
/// </summary>
public enum Rarity {
    None = -1,
    Free = 0,
    Common = 1,
    Rare = 2,
    Epic = 3,
    Legendary = 4,
}
