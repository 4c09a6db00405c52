/*
 * Field-less State-context component, generated as a flag on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;using Selrolor.MinisRun;

[State]
public sealed class ChinaBuildComponent : IComponent { }
