/*
 * Field-less State-context component, generated as a flag on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;
using Entitas;

[State]
public sealed class UserStateDataComponent : IComponent
{
}
