/*
 * State-context component grouping four integers: level number, stars, result and new stars.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class LevelCompletedComponent : Entitas.IComponent
{
    public int LevelNumber;
    public int Stars;
    public int Result;
    public int NewStars;
}
