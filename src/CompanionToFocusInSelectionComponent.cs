/*
 * State-context component carrying an integer CompanionId on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class CompanionToFocusInSelectionComponent : Entitas.IComponent
{
    public int CompanionId;
}
