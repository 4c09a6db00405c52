/*
 * Singleton State component; [Unique] keeps one DateTime CurrentTime in the context.
 */
using Entitas.CodeGeneration.Attributes;using System;

[State]
[Unique]
public sealed class CurrentRealTimeComponent : Entitas.IComponent
{
    public DateTime CurrentTime;
}
