/*
 * Maps each DifficultyLevelsEnum value to an integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class DifficultyLevelsSettingsBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<DifficultyLevelsEnum, int> Data;
}
