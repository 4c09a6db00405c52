/*
 * Game-context components for the player and its run: death and landing flags, movement states,
 * timed effects with durations and factors, stamina, and counters of relays and restores. [Unique]
 * on PlayerComponent allows the player flag on just one entity, which the generated context
 * exposes directly. Colliders and referenced entities are held as plain references.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game]
public sealed class CurrentCharacterAbiltyNameComponent : Entitas.IComponent
{
    public string AbilityName;
}

[Game]
public sealed class CurrentCharacterIdComponent : Entitas.IComponent
{
    public int CharId;
}

[Game]
public sealed class DeadComponent : Entitas.IComponent { }

[Game]
public sealed class DeathHandledComponent : Entitas.IComponent { }

[Game]
public sealed class DisableCollidersComponent : Entitas.IComponent { }

[Game]
public sealed class DyingAnimFinishedComponent : Entitas.IComponent { }

[Game]
public sealed class FlyingComponent : Entitas.IComponent { }

[Game]
public sealed class GodModeComponent : Entitas.IComponent { }

/// <summary>
/// ground is typed as the untyped Entitas.IEntity, so a reader has to cast it to GameEntity to
/// reach Game components on it.
/// </summary>
[Game]
public sealed class GroundedComponent : Entitas.IComponent
{
    public Entitas.IEntity ground;
}

[Game]
public sealed class InitialTriggerComponent : Entitas.IComponent
{
    public string TriggerName;
}

[Game]
public sealed class InvulnerabilityComponent : Entitas.IComponent
{
    public float TimeLeft;
}

/// <summary>
/// Quantity is an int count. Replacing it is the only way a change reaches Entitas groups.
/// </summary>
[Game]
public sealed class JumpingComponent : Entitas.IComponent
{
    public int Quantity;
}

[Game]
public sealed class LevelFinishedComponent : Entitas.IComponent
{
    public float DistanceToEnd;
}

[Game]
public sealed class MagnetizedComponent : Entitas.IComponent
{
    public float Duration;
    public float MagnetForce;
    public float MagnetDistance;
    public float MagnetMinRadius;
}

[Game]
public sealed class MagnetizeEffectComponent : Entitas.IComponent { }

/// <summary>
/// The solid collider and the trigger collider are held as separate Collider2D references, so they
/// can be read or switched independently.
/// </summary>
[Game]
public sealed class MainColliderComponent : Entitas.IComponent
{
    public Collider2D Collider;
}

[Game]
public sealed class MainTriggerColliderComponent : Entitas.IComponent
{
    public Collider2D Collider;
}

[Game]
public sealed class MissionResultComponent : Entitas.IComponent
{
    public int ResultValue;
    public int Stars;
}

[Game]
public sealed class NewCharIdComponent : Entitas.IComponent
{
    public int Id;
}

[Game]
public sealed class OnCloudsComponent : Entitas.IComponent
{
    public float Duration;
}

/// <summary>
/// CharIds is a list reference. Adding to it in place bypasses Replace, so reactive systems and
/// events don't notice the change.
/// </summary>
[Game]
public sealed class PlayedCharactersComponent : Entitas.IComponent
{
    public List<int> CharIds;
}

[Game]
public sealed class PlayerBlinkingComponent : Entitas.IComponent
{
    public float Duration;
    public float TimeLeft;
    public int NumberOfCycles;
}

/// <summary>
/// Only one entity may carry this flag. The generated context gives direct access to that entity,
/// and reading it through the context throws if more than one entity has the flag.
/// </summary>
[Game]
[Unique]
public sealed class PlayerComponent : Entitas.IComponent { }

[Game]
public sealed class PlayerRelayComponent : Entitas.IComponent { }

[Game]
public sealed class PlayerResurrectComponent : Entitas.IComponent
{
    public float Delay;
}

[Game]
public sealed class PlayerReviveComponent : Entitas.IComponent { }

[Game]
public sealed class RaccoonIntroComponent : Entitas.IComponent
{
    public RaccoonIntroStep Step;
}

[Game]
public sealed class RelayableCharactersComponent : Entitas.IComponent
{
    public List<int> relayCharIds;
}

[Game]
public sealed class RelayableCharactersPrefabsComponent : Entitas.IComponent
{
    public Dictionary<int, GameObject> relayCharPrefabs;
}

/// <summary>
/// The four relay counters are separate components, each with its own int Amount.
/// RelaysPossibleComponent holds the Total on its own, and nothing here keeps the counters within
/// that total.
/// </summary>
[Game]
public sealed class RelaysForFreeDoneComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class RelaysForHCDoneComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class RelaysForSCDoneComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class RelaysForVideoDoneComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class RelaysPossibleComponent : Entitas.IComponent
{
    public int Total;
}

[Game]
public sealed class RelayTypeToShowComponent : Entitas.IComponent
{
    public RelayType type;
}

/// <summary>
/// restableArea is an untyped Entitas.IEntity, like ground in GroundedComponent, so a reader has to
/// cast it before using Game components.
/// </summary>
[Game]
public sealed class RestingComponent : Entitas.IComponent
{
    public Entitas.IEntity restableArea;
}

[Game]
public sealed class RestoresForHardDoneComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class RestoresForVideoDoneComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class ScoreMultiplierComponent : Entitas.IComponent
{
    public float Duration;
}

/// <summary>
/// Duration and Factor are set together, as in SpeedUpComponent below.
/// </summary>
[Game]
public sealed class SizeIncreasedComponent : Entitas.IComponent
{
    public float Duration;
    public float Factor;
}

[Game]
public sealed class SlidingComponent : Entitas.IComponent { }

[Game]
public sealed class SpecialRunComponent : Entitas.IComponent { }

[Game]
public sealed class SpeedUpComponent : Entitas.IComponent
{
    public float Duration;
    public float Factor;
}

[Game]
public sealed class StaminaComponent : Entitas.IComponent
{
    public float Value;
}

[Game]
public sealed class UnderTheScreenComponent : Entitas.IComponent { }

/// <summary>
/// UpgradeScore and UpgradeSingleScore have identical fields but are distinct types, so an entity
/// can carry both at the same time with different values.
/// </summary>
[Game]
public sealed class UpgradeScoreComponent : Entitas.IComponent
{
    public float Distance;
    public float Duration;
}

[Game]
public sealed class UpgradeSingleScoreComponent : Entitas.IComponent
{
    public float Distance;
    public float Duration;
}
