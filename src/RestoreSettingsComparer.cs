using System.Collections.Generic;

/// <summary>
/// Compares restore settings by value and hashes them as their integer value.
/// </summary>
public class RestoreSettingsComparer : IEqualityComparer<RestoreSettings>
{
    public bool Equals(RestoreSettings x, RestoreSettings y)
    {
        return x == y;
    }

    public int GetHashCode(RestoreSettings x)
    {
        return (int) x;
    }
}
