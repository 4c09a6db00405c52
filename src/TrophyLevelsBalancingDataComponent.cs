/*
 * Holds TrophyLevelsBalancingData entries keyed by integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class TrophyLevelsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, TrophyLevelsBalancingData> Map;
}
