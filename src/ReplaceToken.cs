/*
 * Declares Entitas components for collectibles, abilities, companions, the world, missions and
 * entity lifecycle. The context attributes [Game], [State] and [UI] place each component in those
 * contexts for Entitas code generation. Classes without fields act as tags on an entity, and
 * [Unique] components are held by a single entity per context.
 */
using System;
using System.Collections.Generic;
using Selrolor.MinisRun;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class CollectibleComponent : IComponent
{
}

[Game]
public sealed class CollectedComponent : IComponent
{
}

[Game]
public sealed class CollectibleDataComponent : IComponent
{
    /// <summary>
    /// Says which kind of collectible an entity is.
    /// </summary>
    public CollectibleType Type;
}

[Game]
public sealed class CollectibleAbilityComponent : IComponent
{
}

[Game]
public sealed class CollectibleMagnetComponent : IComponent
{
}

[Game]
public sealed class CollectibleScoreComponent : IComponent
{
    public int Value;
}

[Game]
public sealed class CollectibleCoinComponent : IComponent
{
    public int Value;
}

[Game]
public sealed class CollectibleStaminaComponent : IComponent
{
    /// <summary>
    /// A float, unlike the int values of the score and coin components.
    /// </summary>
    public float Value;
}

[Game]
public sealed class CollectibleGiantTokenComponent : IComponent
{
}

[Game]
public sealed class CollectibleSpeedUpComponent : IComponent
{
}

[Game]
public sealed class CollectibleScoreMultiplierComponent : IComponent
{
}

[Game]
public sealed class CollectibleUpgradeScoreComponent : IComponent
{
}

[Game]
public sealed class ScoreTokenComponent : IComponent
{
}

[Game]
public sealed class ImprovedScoreTokenComponent : IComponent
{
}

[Game]
public sealed class ReplacedScoreTokenComponent : IComponent
{
}

[Game]
public sealed class SparkleComponent : IComponent
{
    /// <summary>
    /// Asset name of the sparkle effect, kept as a string.
    /// </summary>
    public string AssetName;
}

[Game]
public sealed class CollectSoundComponent : IComponent
{
    public string SoundId;
}

/// <summary>
/// Unique in the Game context, so one entity stands for the companion.
/// </summary>
[Game][Unique]
public sealed class CompanionComponent : IComponent
{
}

[Game]
public sealed class PlayerAttachedComponent : IComponent
{
}

[Game]
public sealed class AbilityTimerComponent : IComponent
{
    /// <summary>
    /// Remaining ability time as a float.
    /// </summary>
    public float TimeLeft;
}

[Game]
public sealed class AbilityCreateTokenComponent : IComponent
{
    /// <summary>
    /// Holds a reference to a list of token names rather than a copy of it.
    /// </summary>
    public List<string> AvailableTokenNames;
}

[Game]
public sealed class AbilityRandomPowerupComponent : IComponent
{
}

[Game]
public sealed class AbilityDragonBlastComponent : IComponent
{
}

[Game]
public sealed class AbilityShieldComponent : IComponent
{
    public float Duration;
}

/// <summary>
/// Lives in the State context, while the matching name component lives in Game.
/// </summary>
[State]
public sealed class CompanionSelectedComponent : IComponent
{
    public int CompId;
}

[Game]
public sealed class CompanionSelectedNameComponent : IComponent
{
    public string CompName;
}

/// <summary>
/// Unique Game component holding distance, speed and the list of level elements together.
/// </summary>
[Game][Unique]
public sealed class WorldComponent : IComponent
{
    public float Distance;
    public float Speed;
    public List<LevelElementData> levelElements;
}

[Game]
public sealed class GameStartedComponent : IComponent
{
}

[Game]
public sealed class WorldTimeScaleComponent : IComponent
{
    public float scale;
}

[Game]
public sealed class LevelSettingsComponent : IComponent
{
    public LevelTutorialSettings levelTutorialSettings;
}

[Game]
public sealed class MissionDataComponent : IComponent
{
    public MissionsBalancingData MissionData;
}

[Game]
public sealed class PositionComponent : IComponent
{
    public Vector3 Value;
}

[Game]
public sealed class ScoreComponent : IComponent
{
    public int Value;
}

[Game]
public sealed class CoinsComponent : IComponent
{
    public int Value;
}

[Game]
public sealed class NotMagnetizingComponent : IComponent
{
}

[Game]
public sealed class MovableComponent : IComponent
{
}

/// <summary>
/// Tagged in the Game, State and UI contexts, so entities in any of the three can carry it.
/// </summary>
[Game][State][UI]
public sealed class DestroyedComponent : IComponent
{
}

[Game]
public sealed class DestroyZonedComponent : IComponent
{
}

[Game]
public sealed class PausedComponent : IComponent
{
}

[Game]
public sealed class WaitToStartComponent : IComponent
{
    /// <summary>
    /// Defaults to 0.5 when an instance is created without setting Duration.
    /// </summary>
    public float Duration = 0.5f;
}

/// <summary>
/// Carries the skin suffix and background name as strings, plus references to three layer
/// transforms.
/// </summary>
[Game]
public sealed class NewWorldSkinComponent : IComponent
{
    public string WorldSuffix;
    public string BackgroundName;
    public Transform FrontLayer;
    public Transform MiddleLayer;
    public Transform BackLayer;
}

[Game]
public sealed class MissionCollectComponent : IComponent
{
    /// <summary>
    /// Names the collectible type that a collect mission counts.
    /// </summary>
    public CollectibleType TokenType;
}

[Game]
public sealed class MissionTypeComponent : IComponent
{
    public MissionType Type;
}

[Game]
public sealed class MissionCounterComponent : IComponent
{
    public int Value;
}

[Game]
public sealed class MissionSpriteComponent : IComponent
{
    public Sprite Sprite;
    public float Size;
}

[Game]
public sealed class MissionSpriteFillAmountComponent : IComponent
{
    /// <summary>
    /// Holds the current fill amount next to FirstFillAmount.
    /// </summary>
    public float FillAmount;
    public float FirstFillAmount;
}

[Game]
public sealed class MissionThresholdsComponent : IComponent
{
    /// <summary>
    /// One int threshold for each of the three stars.
    /// </summary>
    public int FirstStar;
    public int SecondStar;
    public int ThirdStar;
}

/// <summary>
/// A field-less tag on a mission entity.
/// </summary>
[Game]
public sealed class MissionChestGrantedComponent : IComponent
{
}
