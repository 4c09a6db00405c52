/*
 * State-context component carrying a float Delay value on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class ActionDelayComponent : Entitas.IComponent
{
    public float Delay;
}
