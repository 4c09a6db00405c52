/*
 * Generic State-context component holding a single bool Value.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BooleanComponent : Entitas.IComponent
{
    public bool Value;
}
