/*
 * Game-context component storing a Vector3 position Value on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;using UnityEngine;

[Game]
public sealed class DeadBodyPositionComponent : IComponent
{
    public Vector3 Value;
}
