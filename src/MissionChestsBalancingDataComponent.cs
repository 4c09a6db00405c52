/*
 * Holds MissionChestsBalancingData entries keyed by integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class MissionChestsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, MissionChestsBalancingData> Map;
}
