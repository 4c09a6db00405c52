/*
 * Game-context component storing a single float Multiplier on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class AbilityPoliceCarComponent : IComponent
{
    public float Multiplier;
}
