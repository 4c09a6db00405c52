/*
 * State-context component pairing a Land value with an integer Counter.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class ForceIngameSkinComponent : Entitas.IComponent
{
    public Land land;
    public int Counter;
}
