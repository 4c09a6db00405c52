/*
 * State-context component wrapping a PrivacyAndLegalBalancingData object on an entity.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class PrivacyAndLegacyBalancingDataComponent : Entitas.IComponent
{
    public PrivacyAndLegalBalancingData Data;
}
