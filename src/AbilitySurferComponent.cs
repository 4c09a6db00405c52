/*
 * Game-context component storing a single float Factor on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class AbilitySurferComponent : IComponent
{
    public float Factor;
}
