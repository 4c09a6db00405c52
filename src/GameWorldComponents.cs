/*
 * Game-context components for run-wide state: time-scale changes, chests found and collected,
 * daily mission tracking, difficulty, the FPS counter, loaded resources, music and pool flags,
 * rewards, and run duration. Lists and dictionaries are held by reference, so editing them in
 * place bypasses Entitas's Replace and its change tracking.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

/// <summary>
/// This holds a time-scale change from initialTimeScale to finalTimeScale, two durations, and a
/// timer. Nothing here clamps the timer to those durations.
/// </summary>
[Game]
public sealed class ChangeScaleTimeComponent : Entitas.IComponent
{
    public float initialTimeScale;
    public float finalTimeScale;
    public float transitionDuration;
    public float slowDownDuration;
    public float timer;
}

[Game]
public sealed class ChestDataComponent : Entitas.IComponent
{
    public Rarity Rarity;
}

/// <summary>
/// The collected list and the full chest list are separate Rarity lists, so the same rarity can
/// appear in both.
/// </summary>
[Game]
public sealed class ChestsCollectedListComponent : Entitas.IComponent
{
    public List<Rarity> ChestsList;
}

[Game]
public sealed class ChestsListComponent : Entitas.IComponent
{
    public List<Rarity> ChestsList;
}

/// <summary>
/// Each collectible type maps to one mission group and an int. Assigning a type through the indexer
/// overwrites its previous entry, while Dictionary.Add with an existing type throws.
/// </summary>
[Game]
public sealed class DailyMissionCollectComponent : Entitas.IComponent
{
    public Dictionary<CollectibleType, KeyValuePair<DailyMissionGroup, int>> MissionDict;
}

[Game]
public sealed class DailyMissionCollectScoreComponent : Entitas.IComponent
{
    public DailyMissionGroup Group;
    public int score;
}

[Game]
public sealed class DailyMissionDestroyObstacleComponent : Entitas.IComponent
{
    public DailyMissionGroup Group;
    public int Value;
}

[Game]
public sealed class DailyMissionPlayMissionsComponent : Entitas.IComponent
{
    public DailyMissionGroup Group;
}

[Game]
public sealed class DailyMissionPlayRunComponent : Entitas.IComponent
{
    public DailyMissionGroup Group;
}

/// <summary>
/// CurrentLevel and Progress are replaced together.
/// </summary>
[Game]
public sealed class DifficultyComponent : Entitas.IComponent
{
    public int CurrentLevel;
    public int Progress;
}

[Game]
public sealed class FPSCountComponent : Entitas.IComponent
{
    public float fpsCounterDeltaTime;
    public float FPS;
}

[Game]
public sealed class InitialTimeScaleComponent : Entitas.IComponent
{
    public float initialScaleTime;
}

/// <summary>
/// Map is keyed by string. A lookup of an absent key through the indexer throws, while TryGetValue
/// does not.
/// </summary>
[Game]
public sealed class LoadedResourcesComponent : Entitas.IComponent
{
    public Dictionary<string, GameObject> Map;
}

[Game]
public sealed class PlayGameFailMusicComponent : Entitas.IComponent { }

[Game]
public sealed class PlayGameMusicComponent : Entitas.IComponent { }

[Game]
public sealed class PlayGameWinMusicComponent : Entitas.IComponent { }

[Game]
public sealed class PoolDespawnedComponent : Entitas.IComponent { }

[Game]
public sealed class PoolSpawnedComponent : Entitas.IComponent { }

[Game]
public sealed class ReplayLevelComponent : Entitas.IComponent { }

[Game]
public sealed class ReturnToHomeLevelComponent : Entitas.IComponent { }

[Game]
public sealed class RewardBigCoinComponent : Entitas.IComponent { }

[Game]
public sealed class RewardChestComponent : Entitas.IComponent
{
    public Rarity Rarity;
}

[Game]
public sealed class RewardChosenComponent : Entitas.IComponent { }

[Game]
public sealed class RewardSpotSpawnedComponent : Entitas.IComponent
{
    public Vector3 Position;
}

/// <summary>
/// A float represents whole milliseconds exactly only up to 16,777,216, which is about 4.7 hours.
/// Beyond that, adding 1 ms may leave the value unchanged.
/// </summary>
[Game]
public sealed class RunDurationComponent : Entitas.IComponent
{
    public float Duration_MS;
}

[Game]
public sealed class SelectedCharacterComponent : Entitas.IComponent
{
    public int charId;
}
