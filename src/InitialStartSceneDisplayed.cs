/*
 * State-context component carrying an InitialStartScene value on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class InitialStartSceneDisplayed : Entitas.IComponent
{
    public InitialStartScene initialStartScene;
}
