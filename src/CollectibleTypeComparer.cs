/*
 * Equality comparer for CollectibleType keys: two values are equal when they match, and each is
 * hashed as its underlying integer.
 */
using System.Collections.Generic;

public class CollectibleTypeComparer : IEqualityComparer<CollectibleType>
{
    public bool Equals(CollectibleType x, CollectibleType y)
    {
        return x == y;
    }

    public int GetHashCode(CollectibleType x)
    {
        return (int) x;
    }
}
