/*
 * Field-less Game-context component, generated as a flag on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class LowPerformanceComponent : IComponent { }
