/*
 * Declares two State-context components: MissionsBalancingData keyed by integer, and per-integer
 * lists of LevelElementCount.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class MissionBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, MissionsBalancingData> Map;
}

[State]
public sealed class MissionBalancigDataTokensInfoComponent : Entitas.IComponent
{
    /// <summary>
    /// Each integer key maps to a list of LevelElementCount entries.
    /// </summary>
    public Dictionary<int, List<LevelElementCount>> TokensInfo;
}
