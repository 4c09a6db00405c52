/*
 * Holds static balancing data and names for characters in two dictionaries keyed by the same
 * integer character id.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class CharacterStaticBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, CharactersStaticBalancingData> Map;
    public Dictionary<int, string> Names;
}
