/*
 * Singleton State component; [Unique] lets only one entity hold the current ScreenId.
 */
using Entitas.CodeGeneration.Attributes;

[State]
[Unique]
public sealed class ActiveScreenComponent : Entitas.IComponent
{
    public ScreenId ScreenId;
}
