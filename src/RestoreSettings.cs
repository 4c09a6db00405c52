/// <summary>
/// Restore and relay setting keys numbered 1 to 12; no member is 0, the default value.
/// </summary>
public enum RestoreSettings
{
	RelayDecisionTime = 1,
	RestoreCost = 2,
	MaxRestoresPerPlay = 3,
	RestoresForVideoPerPlay = 4,
	RestoreDecisionTime = 5,
	RelayHCCost = 6,
	RelaySCCost = 7,
	RelaysForVideoPerPlay = 8,
	RelaysForFreePerPlay = 9,
	RelaysForHCPerPlay = 10,
	RelaysForSCPerPlay = 11,
	RestoreSlowDownDuration = 12
}
