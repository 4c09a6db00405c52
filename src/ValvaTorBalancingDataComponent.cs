/*
 * State-context component wrapping a ValvaTorBalancingData object on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class ValvaTorBalancingDataComponent : Entitas.IComponent
{
    public ValvaTorBalancingData Data;
}
