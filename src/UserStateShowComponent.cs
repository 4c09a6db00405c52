/*
 * Empty State-context flag component; its presence on an entity is its only data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class UserStateShowComponent : IComponent
{

}
