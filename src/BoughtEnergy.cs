/*
 * Declares two field-less State-context components, generated as separate flags on entities.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BoughtEnergyFullRefill : Entitas.IComponent
{
}
[State]
public sealed class BoughtEnergyOneLifeRefill : Entitas.IComponent
{
}
