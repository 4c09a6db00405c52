/*
 * Singleton State component; [Unique] keeps one UserStateData object in the context.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
[Unique]
public sealed class LocalUserStateComponent : Entitas.IComponent
{
    public UserStateData StateData;
}
