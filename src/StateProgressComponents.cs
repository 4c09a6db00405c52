/*
 * State-context components for level progress, a time listener, first-launch and privacy-link
 * flags, trophy score and progression, and a device id string. Field-less components become
 * boolean flags in the code Entitas generates.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class CurrentProgressComponent : Entitas.IComponent
{
    public int Level;
    public int Amount;
    public int Required;
}

[State]
public sealed class CurrentTimeListenerComponent : Entitas.IComponent
{
    public ICurrentTimeListener listener;
}

[State]
public sealed class GameFirstLaunch : Entitas.IComponent { }

[State]
public sealed class GrantTrophyScoreComponent : Entitas.IComponent
{
    public int Amount;
}

[State]
public sealed class OpenPrivacyUrlComponent : Entitas.IComponent { }

/// <summary>
/// Has the same three fields as CurrentProgressComponent but is a separate type, so one entity can
/// hold both.
/// </summary>
[State]
public sealed class ProgressBeforeLastUpdateComponent : Entitas.IComponent
{
    public int Level;
    public int Amount;
    public int Required;
}

[State]
public sealed class TrophyProgressionComponent : Entitas.IComponent { }

[State]
public sealed class TrophyProgressionUnlockedLevelComponent : Entitas.IComponent
{
    public int Level;
}

[State]
public sealed class UDIDHashComponent : Entitas.IComponent
{
    public string UDID;
}
