/*
 * State-context component holding a RectTransform reference in Target.
 */
using UnityEngine;
using Entitas.CodeGeneration.Attributes;
using Entitas;

[State]
public sealed class TutorialTargetElement : IComponent
{
    public RectTransform Target;
}
