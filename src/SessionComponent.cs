/*
 * Field-less singleton State component; [Unique] allows one flagged entity.
 */
using Entitas.CodeGeneration.Attributes;

[State, Unique]
public sealed class SessionComponent : Entitas.IComponent
{
}
