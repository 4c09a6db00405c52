/*
 * State-context component that carries a single boolean, KeepLocalData.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class UserStateSolveConflictComponent : IComponent
{
    public bool KeepLocalData;
}
