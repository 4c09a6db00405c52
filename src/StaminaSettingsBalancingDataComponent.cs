/*
 * Maps each StaminaSettings value to a float on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class StaminaSettingsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<StaminaSettings, float> Map;
}
