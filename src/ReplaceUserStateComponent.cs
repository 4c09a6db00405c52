/*
 * State-context component carrying a UserStateData object in NewState.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class ReplaceUserStateComponent : Entitas.IComponent
{
    public UserStateData NewState;
}
