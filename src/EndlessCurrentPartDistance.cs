/*
 * Game component pairing a float distance with an integer id and a level id string.
 */
using Entitas;

[Game]
public sealed class EndlessCurrentPartDistance : IComponent
{
    public float Distance;
    public int Id;
    public string levelId;
}
