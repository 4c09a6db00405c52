/*
 * Game-context component storing a Vector3 Offset on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;using UnityEngine;

[Game]
public sealed class PositionOffset : IComponent
{
    public Vector3 Offset;
}
