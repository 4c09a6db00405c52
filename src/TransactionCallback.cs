/*
 * State-context component holding an Action delegate to invoke later.
 */
using System;
using Entitas.CodeGeneration.Attributes;
using Entitas;

[State]
public sealed class TransactionCallback : Entitas.IComponent
{
    public Action Callback;
}
