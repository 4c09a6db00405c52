/*
 * State-context component carrying an integer LevelNumber on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class NewLevelUnlockedComponent : Entitas.IComponent
{
    public int LevelNumber;
}
