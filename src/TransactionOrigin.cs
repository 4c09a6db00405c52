/*
 * State-context component holding a RectTransform reference in Origin.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;
using UnityEngine;

[State]
public sealed class TransactionOrigin : Entitas.IComponent
{
    public RectTransform Origin;
}
