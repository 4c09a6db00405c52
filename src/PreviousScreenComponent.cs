/*
 * Singleton State component; [Unique] keeps one ScreenId in the context.
 */
using Entitas.CodeGeneration.Attributes;

[State]
[Unique]
public sealed class PreviousScreenComponent : Entitas.IComponent
{
    public ScreenId ScreenId;
}
