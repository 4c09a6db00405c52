/*
 * Game-context component holding two floats, a vertical offset and a vertical size.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class ColliderSizeComponent : IComponent
{
    public float OffsetY;
    public float SizeY;
}
