/*
 * State-context component wrapping a BalancingDataOverrideConfig object on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class BalancingDataOverrideConfigComponent : Entitas.IComponent
{
	public BalancingDataOverrideConfig Data;
}
