/*
 * Components that each hold one listener object for the Game context. Entitas allows only one
 * component of a given type per entity, so an entity keeps at most one listener of each kind
 * listed here.
 */
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class AbilityChangedListenerComponent : Entitas.IComponent
{
    public IAbilityChangedListener listener;
}

[Game]
public sealed class AbilityChargingProgressChangedListenerComponent : Entitas.IComponent
{
    public IAbilityChargingProgressChangedListener listener;
}

[Game]
public sealed class AbilityStateChangedListenerComponent : Entitas.IComponent
{
    public IAbilityStateChangedListener listener;
}

/// <summary>
/// ChestCollected and ChestTouched both hold an IChestListener, so the same object can be
/// registered for both through two separate components.
/// </summary>
[Game]
public sealed class ChestCollectedListenerComponent : Entitas.IComponent
{
    public IChestListener listener;
}

[Game]
public sealed class ChestTouchedListenerComponent : Entitas.IComponent
{
    public IChestListener listener;
}

/// <summary>
/// [Game, UI] places this component in both contexts, and the generator emits its methods for Game
/// entities and for UI entities alike.
/// </summary>
[Game, UI]
public sealed class CoinsListenerComponent : Entitas.IComponent
{
    public ICoinListener listener;
}

[Game]
public sealed class LevelFinishedListenerComponent : Entitas.IComponent
{
    public ILevelFinishedListener listener;
}

[Game]
public sealed class MissionUpdateListenerComponent : Entitas.IComponent
{
    public IMissionUpdateListener listener;
}

[Game]
public sealed class ObstacleHitListenerComponent : Entitas.IComponent
{
    public IObstacleHitListener listener;
}

[Game]
public sealed class PauseListenerComponent : Entitas.IComponent
{
    public IPauseListener listener;
}

[Game]
public sealed class PlayerLandListenerComponent : Entitas.IComponent
{
    public IPlayerLandListener listener;
}

/// <summary>
/// Unlike the others, this one has no listener field, so it only marks an entity.
/// </summary>
[Game]
public sealed class PlaySoundsListenerComponent : Entitas.IComponent { }

[Game]
public sealed class RaccoonIntrosListenerComponent : Entitas.IComponent
{
    public IRaccoonIntroListener listener;
}

[Game]
public sealed class RelayListenerComponent : Entitas.IComponent
{
    public IRelayListener listener;
}

[Game]
public sealed class ScoreListenerComponent : Entitas.IComponent
{
    public IScoreListener listener;
}

[Game]
public sealed class StaminasListenerComponent : Entitas.IComponent
{
    public IStaminaListener listener;
}

[Game]
public sealed class TutorialsListenerComponent : Entitas.IComponent
{
    public ITutorialListener listener;
}
