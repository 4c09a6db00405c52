/*
 * Maps each EnumSettings value to an integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class InitConfigDataComponent : Entitas.IComponent
{
    public Dictionary<EnumSettings, int> Map;
}
