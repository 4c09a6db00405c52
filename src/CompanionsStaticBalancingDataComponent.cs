/*
 * Holds static balancing data and names for companions in two dictionaries keyed by the same
 * integer companion id.
 */
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[State]
public sealed class CompanionsStaticBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, CompanionsStaticBalancingData> Map;
    public Dictionary<int, string> Names;
}
