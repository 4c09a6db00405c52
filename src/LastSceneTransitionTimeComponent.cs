/*
 * State-context component carrying a DateTime TransitionTime on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using System;

[State]
public sealed class LastSceneTransitionTimeComponent : Entitas.IComponent
{
    public DateTime TransitionTime;
}
