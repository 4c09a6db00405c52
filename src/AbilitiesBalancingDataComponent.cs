/*
 * Holds per-AbilityType balancing data and display names as two separate dictionaries on a
 * State-context entity, looked up by the same enum key.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class AbilitiesBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<AbilityType, AbilitiesBalancingData> Map;
    public Dictionary<AbilityType, string> Names;
}
