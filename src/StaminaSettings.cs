/// <summary>
/// Two stamina setting keys: hit loss at 0, decreasing factor at 1.
/// </summary>
public enum StaminaSettings
{
	StaminaLostPerHit = 0,
	StaminaDecreasingFactor = 1
}
