/// <summary>
/// Five dialog kinds numbered 0 to 4, with CheckIn as the default.
/// </summary>
public enum MidenoDialogEnum
{
	CheckIn = 0,
	GiftCode = 1,
	Explaination = 2,
	Preference = 3,
	ReviveOffer = 4
}
