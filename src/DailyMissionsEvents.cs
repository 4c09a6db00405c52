/*
 * Defines State-context components for daily missions: one holding the mission collection, two
 * carrying per-group progress or claim updates keyed by DailyMissionGroup, one carrying a chest
 * claim state, and two field-less flags.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class DailyMissionsCollectionComponent : Entitas.IComponent
{
    public DailyMissionsCollection Collection;
}

[State]
public sealed class DailyMissionProgressUpdateComponent : Entitas.IComponent
{
    public DailyMissionGroup Group;
    /// <summary>
    /// Progress is a plain int with no range enforced here.
    /// </summary>
    public int MissionProgress;
}

[State]
public sealed class DailyMissionClaimUpdateComponent : Entitas.IComponent
{
    public DailyMissionGroup Group;
    /// <summary>
    /// IsClaimed travels with its Group, so one component describes the claim state of exactly one
    /// group.
    /// </summary>
    public bool IsClaimed;
}

[State]
public sealed class DailyMissionChestStateUpdateComponent : Entitas.IComponent
{
    public bool IsClaimed;
}

[State]
public sealed class DailyMissionRefreshComponent : Entitas.IComponent
{
}

[State]
public sealed class DailyMissionsAnimateDoneComponent : Entitas.IComponent
{
}
