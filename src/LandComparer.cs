using System.Collections.Generic;

/// <summary>
/// Compares lands by value and hashes them as their integer value.
/// </summary>
public class LandComparer : IEqualityComparer<Land>
{
    public bool Equals(Land x, Land y)
    {
        return x == y;
    }

    public int GetHashCode(Land x)
    {
        return (int) x;
    }
}
