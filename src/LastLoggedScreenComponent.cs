/*
 * State-context component carrying a ScreenId value on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class LastLoggedScreenComponent : Entitas.IComponent
{
    public ScreenId ScreenId;
}
