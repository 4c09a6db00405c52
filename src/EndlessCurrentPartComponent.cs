/*
 * Game component holding a part index; the Event attribute has Entitas generate change listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[Event(false)]
public sealed class EndlessCurrentPartComponent : IComponent
{
    public int PartIndex;
}
