/*
 * Maps each RestoreSettings value to an integer array on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class RestoreSettingsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<RestoreSettings, int[]> Map;
}
