/*
 * Game-context component carrying a TutorialStep value on an entity.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class TutorialPerformedComponent : IComponent
{
    public TutorialStep Step;
}
