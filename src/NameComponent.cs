/*
 * State-context component whose string Name is indexed, so entities can be looked up by name.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class NameComponent : Entitas.IComponent
{
    /// <summary>
    /// [EntityIndex] makes Entitas generate a lookup from Name to entities; names need not be
    /// unique.
    /// </summary>
    [EntityIndex]
    public string Name;
}
