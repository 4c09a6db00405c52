using System.Collections.Generic;

/// <summary>
/// Compares stamina settings by value and hashes them as their integer value.
/// </summary>
public class StaminaSettingsComparer : IEqualityComparer<StaminaSettings>
{
    public bool Equals(StaminaSettings x, StaminaSettings y)
    {
        return x == y;
    }

    public int GetHashCode(StaminaSettings x)
    {
        return (int) x;
    }
}
