/*
 * Field-less State-context component, generated as a flag on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class WorldSelectUnlockingAnimationStopedComponent : Entitas.IComponent
{
}
