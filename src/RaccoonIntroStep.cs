/// <summary>
/// Two intro steps with implicit values 0 and 1: HUDHidden, HUDRevealed.
/// </summary>
public enum RaccoonIntroStep
{
    HUDHidden,
    HUDRevealed,
}
