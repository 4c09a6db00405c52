using System.Collections.Generic;

/// <summary>
/// Compares outgame tutorial levels by value and hashes them as their integer value.
/// </summary>
public class TutorialOutgameLevelComparer : IEqualityComparer<TutorialOutgameLevel>
{
    public bool Equals(TutorialOutgameLevel x, TutorialOutgameLevel y)
    {
        return x == y;
    }

    public int GetHashCode(TutorialOutgameLevel x)
    {
        return (int) x;
    }
}
