/*
 * State-context component carrying a float Progress value on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PendingAsyncRequestsComponent : Entitas.IComponent
{
    public float Progress;
}
