/*
 * Field-less singleton State component, generated as a flag on one entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
[Unique]
public sealed class BalancingDataComponent : Entitas.IComponent
{
}
