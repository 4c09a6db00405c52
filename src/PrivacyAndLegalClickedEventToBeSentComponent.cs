/*
 * Declares two field-less State-context components, generated as separate flags.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PrivacyAndLegalClickedEventToBeSentComponent : Entitas.IComponent
{
}
[State]
public sealed class EulaClickedEventToBeSentComponent : Entitas.IComponent
{
}
