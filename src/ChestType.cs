/// <summary>
/// Chest origins, numbered 0 to 6, unrelated to Rarity or MidenoChestType numbers.
/// </summary>
public enum ChestType
{
	Shop = 0,
	Race = 1,
	Daily = 2,
	Video = 3,
	LevelUp = 4,
	IAP = 5,
	Offer = 6
}
