/*
 * Game component holding one float distance value for the stage.
 */
using Entitas;

[Game]
public sealed class EndlessStageDistanceToCover : IComponent
{
    public float Distance;
}
