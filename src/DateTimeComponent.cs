/*
 * Generic State-context component holding a single DateTime Value.
 */
using Entitas.CodeGeneration.Attributes;
using System;

[State]
public sealed class DateTimeComponent : Entitas.IComponent
{
    public DateTime Value;
}
