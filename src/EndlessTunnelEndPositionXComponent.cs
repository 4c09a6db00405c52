/*
 * Game component holding one float X position for a tunnel end.
 */
using Entitas;

[Game]
public sealed class EndlessTunnelEndPositionXComponent : IComponent
{
    public float PositionX;
}
