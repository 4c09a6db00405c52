/*
 * Generic State-context component holding a single integer Amount.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class IntegerComponent : Entitas.IComponent
{
    public int Amount;
}
