/*
 * Generic State-context component holding a single string Value.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class StringDataComponent : Entitas.IComponent
{
    public string Value;
}
