/*
 * Game component holding an integer stage length, compared with the completed part count.
 */
using Entitas;

[Game]
public sealed class EndlessStageLengthComponent : IComponent
{
    public int Length;
}
