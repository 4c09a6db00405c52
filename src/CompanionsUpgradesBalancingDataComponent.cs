/*
 * Maps each integer key to a list of CompanionsUpgradesBalancingData entries on a State-context
 * entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class CompanionsUpgradesBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, List<CompanionsUpgradesBalancingData>> Map;
}
