/*
 * Declares a State component with a lock state and DateTime unlock time, plus a field-less flag.
 */
using System;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class FreeChest : Entitas.IComponent
{
    public bool IsLocked;
    public DateTime UnlockTime;
}

[State]
public sealed class OpenFreeChestComponent : Entitas.IComponent
{
}
