/*
 * Declares three field-less State components; the first is [Unique], allowing one flagged entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
[Unique]
public sealed class TutorialComponent : Entitas.IComponent
{
}

[State]
public sealed class TutorialDisabledComponent : Entitas.IComponent
{
}

[State]
public sealed class TutorialInitializedComponent : Entitas.IComponent
{
}   
