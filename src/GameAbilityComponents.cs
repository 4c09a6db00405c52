/*
 * Entitas components of the Game context that describe abilities: which ability an entity has, its
 * charging and duration state, per-ability tuning values, and shots aimed at targets. The [Game]
 * attribute assigns each one to the Game context for Entitas's code generator. The generator gives
 * components with fields Add, Replace and Remove methods, and gives empty ones an isX flag
 * property. Components marked [Event(false)] also get generated listener events, so other code can
 * subscribe to their changes instead of polling for them.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

/// <summary>
/// Activation and deactivation are separate event components, and each carries the ability type, so
/// a listener can tell which ability started or ended.
/// </summary>
[Game]
[Event(false)]
public sealed class AbilityActivatedComponent : Entitas.IComponent
{
    public AbilityType AbilityType;
}

[Game]
public sealed class AbilityAnimationTriggeredComponent : Entitas.IComponent { }

/// <summary>
/// PercentCharged and TimeLeft are stored side by side with nothing linking them. Code that
/// replaces this component must supply both current values in the same Replace call.
/// </summary>
[Game]
public sealed class AbilityChargingProgress : Entitas.IComponent
{
    public float PercentCharged;
    public float TimeLeft;
}

[Game]
public sealed class AbilityChargingTimeComponent : Entitas.IComponent
{
    public float ChargingTime;
}

[Game]
public sealed class AbilityComponent : Entitas.IComponent
{
    public AbilityType AbilityType;
}

[Game]
[Event(false)]
public sealed class AbilityDeactivatedComponent : Entitas.IComponent
{
    public AbilityType AbilityType;
}

[Game]
public sealed class AbilityDisableComponent : Entitas.IComponent { }

[Game]
public sealed class AbilityDurationComponent : Entitas.IComponent
{
    public float Duration;
}

/// <summary>
/// This holds the running value, while AbilityDurationComponent holds the fixed Duration. Only this
/// one raises an event, so listeners hear about each replacement of the progress value.
/// </summary>
[Game]
[Event(false)]
public sealed class AbilityDurationProgressComponent : Entitas.IComponent
{
    public float CurrentDuration;
}

[Game]
public sealed class AbilityFairyComponent : Entitas.IComponent
{
    public float Range;
}

[Game]
public sealed class AbilityFasterMovementComponent : Entitas.IComponent
{
    public float Bonus;
}

[Game]
public sealed class AbilityGiantSpeedupComponent : Entitas.IComponent
{
    public float Factor;
}

[Game]
public sealed class AbilityLookAtTarget : Entitas.IComponent { }

[Game]
public sealed class AbilityMagnetizedComponent : Entitas.IComponent { }

[Game]
public sealed class AbilityObstacleRange : Entitas.IComponent
{
    public float Radius;
    public float OffsetFromCenter;
}

[Game]
public sealed class AbilityResurrectComponent : Entitas.IComponent
{
    public float StaminaFactor;
}

[Game]
public sealed class AbilityRunComponent : Entitas.IComponent { }

[Game]
public sealed class AbilityScoreBonusComponent : Entitas.IComponent
{
    public int Amount;
}

[Game]
public sealed class AbilityShootingComponent : Entitas.IComponent
{
    public string ShootingElementName;
    public float Speed;
    public bool LookAtTarget;
}

/// <summary>
/// Speed and Target are set together. Target is a plain GameEntity reference, held here without
/// Entitas retaining it.
/// </summary>
[Game]
public sealed class AbilityShotComponent : Entitas.IComponent
{
    public float Speed;
    public GameEntity Target;
}

/// <summary>
/// This is kept apart from AbilityShotComponent, so the remaining distance can be replaced without
/// touching the shot's speed or target.
/// </summary>
[Game]
public sealed class AbilityShotDistanceLeftComponent : Entitas.IComponent
{
    public float Distance;
}

[Game]
public sealed class AbilityShotTargetReachedComponent : Entitas.IComponent
{
    public GameEntity Target;
}

[Game]
public sealed class AbilitySkateComponent : Entitas.IComponent
{
    public float Factor;
}

[Game]
public sealed class AbilitySpeedupComponent : Entitas.IComponent
{
    public float Multiplier;
}

[Game]
public sealed class AbilitySpotComponent : Entitas.IComponent { }

[Game]
public sealed class AbilitySupermanComponent : Entitas.IComponent
{
    public float Factor;
    public float Range;
}

[Game]
public sealed class AbilityTokenSpawnProbabilityComponent : Entitas.IComponent
{
    public float Probability;
}

[Game]
public sealed class AbilityTriggeredComponent : Entitas.IComponent { }

[Game]
public sealed class AbilityUpgradeScoreComponent : Entitas.IComponent
{
    public float Distance;
}

[Game]
public sealed class AngryRunComponent : Entitas.IComponent { }

[Game]
[Event(false)]
public sealed class BigFootStomp : Entitas.IComponent { }

[Game]
public sealed class CandyStoreComponent : Entitas.IComponent { }

/// <summary>
/// TokensToUse is a list reference. Editing the list in place changes it for every holder and does
/// not pass through Replace, so Entitas groups and events don't see that change.
/// </summary>
[Game]
public sealed class ChangeIntoCandiesComponent : Entitas.IComponent
{
    public List<CollectibleType> TokensToUse;
    public Vector2 Offset;
}

[Game]
public sealed class InAbilityRangeComponent : Entitas.IComponent { }

[Game]
public sealed class ObstacleInAbilityRange : Entitas.IComponent
{
    public GameEntity Obstacle;
}

[Game]
public sealed class RemoveAbility : Entitas.IComponent { }

[Game]
public sealed class SetupAbility : Entitas.IComponent
{
    public int CharId;
}

/// <summary>
/// Carries both the ability type and the character's upgrade balancing row, so a setup step can
/// read everything from one component.
/// </summary>
[Game]
public sealed class SetupPlayerAbility : Entitas.IComponent
{
    public AbilityType AbilityType;
    public CharactersUpgradesBalancingData UpgradesBalancingData;
}
