/*
 * Generic State-context component holding a single string Label.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class LabelComponent : Entitas.IComponent
{
    public string Label;
}
