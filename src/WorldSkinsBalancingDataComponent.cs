/*
 * Holds WorldSkinsBalancingData entries in a List named Map, indexed by position.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class WorldSkinsBalancingDataComponent : Entitas.IComponent
{
    public List<WorldSkinsBalancingData> Map;
}
