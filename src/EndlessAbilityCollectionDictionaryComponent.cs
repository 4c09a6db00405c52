/*
 * Game-context Entitas component that stores a dictionary from string keys to integers.
 */
using System.Collections.Generic;
using Entitas;

[Game]
public sealed class EndlessAbilityCollectionDictionaryComponent : IComponent
{
    public Dictionary<string, int> Map;
}
