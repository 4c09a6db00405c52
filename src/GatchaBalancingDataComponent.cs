/*
 * Holds ChestData entries keyed by integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class GatchaBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, ChestData> Map;
}
