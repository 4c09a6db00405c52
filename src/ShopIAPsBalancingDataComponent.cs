/*
 * Holds ShopIAPsBalancingData entries keyed by integer on a State-context entity.
 */
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[State]
public sealed class ShopIAPsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, ShopIAPsBalancingData> Map;
}
