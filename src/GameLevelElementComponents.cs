/*
 * Game-context components carried by level elements: platform, obstacle and kill-zone markers,
 * camera, world-skin and world-speed triggers, and motion data for dropping, floating, flying,
 * moving and swinging elements. Empty classes become generated isX flag properties, and the others
 * carry the values that systems read for the element. Every Replace call sets all of a component's
 * fields at once.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game]
public sealed class CameraStopComponent : Entitas.IComponent { }

[Game]
public sealed class ChangeCameraSizeTriggerComponent : Entitas.IComponent
{
    public float Size;
}

[Game]
public sealed class ChangeWorldSkinComponent : Entitas.IComponent
{
    public string WorldSuffix;
}

[Game]
public sealed class ChangeWorldSpeedComponent : Entitas.IComponent
{
    public float Speed;
}

[Game]
public sealed class CloudComponent : Entitas.IComponent { }

[Game]
public sealed class DroppingComponent : Entitas.IComponent
{
    public bool Activated;
    public float Delay;
}

[Game]
public sealed class EruptComponent : Entitas.IComponent { }

/// <summary>
/// Gradient is a Unity class, so this holds a reference. Editing that gradient object changes it
/// for every entity that shares it.
/// </summary>
[Game]
public sealed class EruptGradient : Entitas.IComponent
{
    public Gradient Gradient;
}

[Game]
public sealed class EruptInfoComponent : Entitas.IComponent { }

[Game]
public sealed class FadeOutComponent : Entitas.IComponent { }

/// <summary>
/// Settings and changing values such as LocalTimer and CurrentOffset share one component. A Replace
/// call takes all six arguments, so code that updates only the timer must pass the other five
/// through unchanged.
/// </summary>
[Game]
public sealed class FloatingComponent : Entitas.IComponent
{
    public float Amplitude;
    public float Speed;
    public float Offset;
    public bool HasLocalTimer;
    public float LocalTimer;
    public float CurrentOffset;
}

[Game]
public sealed class FlyAwayComponent : Entitas.IComponent { }

[Game]
public sealed class FlyingDataComponent : Entitas.IComponent
{
    public float Rotation;
    public Vector2 StartingPosition;
    public Vector2 EndingPosition;
    public float PlayerMeetOffset;
    public float StartTreshold;
    public bool ContinueFly;
    public Vector2 Velocity;
}

[Game]
public sealed class GroundPlatformComponent : Entitas.IComponent { }

[Game]
public sealed class InitialSpawnScaleComponent : Entitas.IComponent
{
    public Vector3 Scale;
}

[Game]
public sealed class KillZoneComponent : Entitas.IComponent { }

[Game]
public sealed class LevelEndComponent : Entitas.IComponent
{
    public float DistanceToFinish;
}

/// <summary>
/// MovableDataComponent and SwingingDataComponent share the start and end thresholds, IsLoop and
/// PlayerOffset, but they are distinct types. Each has its own generated methods, and an entity
/// could carry both.
/// </summary>
[Game]
public sealed class MovableDataComponent : Entitas.IComponent
{
    public float StartThreshold;
    public float EndThreshold;
    public Vector2 MoveVector;
    public bool IsLoop;
    public float PlayerOffset;
}

[Game]
public sealed class ObstacleComponent : Entitas.IComponent { }

/// <summary>
/// The particles variant stores a 2D position, while ObstacleDestroyedComponent keeps a 3D
/// collision point. The two are added separately.
/// </summary>
[Game]
public sealed class ObstacleDestoryedParticlesComponent : Entitas.IComponent
{
    public Vector2 Position;
}

[Game]
public sealed class ObstacleDestroyedComponent : Entitas.IComponent
{
    public Vector3 CollisionPoint;
}

[Game]
public sealed class ObstacleTypeComponent : Entitas.IComponent
{
    public ObstacleType ObstacleType;
}

[Game]
public sealed class PlatformComponent : Entitas.IComponent { }

[Game]
public sealed class Raccoon : Entitas.IComponent { }

[Game]
public sealed class RaccoonOutroComponent : Entitas.IComponent { }

[Game]
public sealed class RestableAreaComponent : Entitas.IComponent
{
    public Vector2 MoveVector;
    public bool IsMoved;
}

[Game]
public sealed class RewardSpotComponent : Entitas.IComponent { }

/// <summary>
/// Interval and Strength travel together, and a Replace call sets both.
/// </summary>
[Game]
public sealed class ShakingComponent : Entitas.IComponent
{
    public float Interval;
    public float Strength;
}

[Game]
public sealed class SpeedDataComponent : Entitas.IComponent
{
    public float Speed;
}

[Game]
public sealed class SwingingDataComponent : Entitas.IComponent
{
    public Vector2 Anchor;
    public Vector2 StartEndRotation;
    public float StartThreshold;
    public float EndThreshold;
    public float AverageSpeed;
    public bool IsLoop;
    public float PlayerOffset;
}

[Game]
public sealed class TutorialEndComponent : Entitas.IComponent { }

[Game]
public sealed class TutorialTriggerComponent : Entitas.IComponent { }
