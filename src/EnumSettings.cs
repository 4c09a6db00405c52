/// <summary>
/// Setting keys with explicit values 0 to 4 and 8; 5 to 7 have no member.
/// </summary>
public enum EnumSettings
{
	InitCoins = 0,
	InitHardCurrency = 1,
	ResetDailyMissionsHour_24H = 2,
	DailyMissionChestId = 3,
	UserStateSaveRate = 4,
	MaxAbilityDuration = 8
}
