/// <summary>
/// Eight chest kinds numbered 0 to 7; Count equals 8, their number.
/// </summary>
public enum MidenoChestType
{
	Free = 0,
	Common = 1,
	Rare = 2,
	Epic = 3,
	Legendary = 4,
	TutorialCharacter = 5,
	TutorialCompanion = 6,
	TutorialShop = 7,
	Count = 8
}
