/*
 * Gives GameEntity typed accessors for many game components, in two forms. Marker components carry
 * no data and appear as bool properties, where setting true adds the marker and setting false
 * removes it. Data components get a getter, a has-check, and Add, Replace and Remove methods. Each
 * method looks up the component's slot index in GameComponentsLookup, fills a pooled or new
 * instance from CreateComponent, and hands it to AddComponent or ReplaceComponent on the entity.
 * Callers must keep the order Entitas expects: Add only when the component is absent, Remove and
 * the getters only when it is present, and Replace in either case. The part-listener helpers near
 * the end build on Replace and Remove to grow and shrink a shared listener list.
 */
using Entitas;
using System.Collections.Generic;

public sealed partial class GameEntity {

    /// <summary>
    /// Marker flag. The getter only tests whether the slot is filled. The setter compares against
    /// the current state first, so assigning the value the entity already has does nothing. This
    /// keeps a repeated true from reaching AddComponent, which throws in Entitas when the component
    /// is already present, and keeps a repeated false from reaching RemoveComponent, which throws
    /// when it is absent.
    /// </summary>
    public bool isCollectibleGiantToken {
        get { return HasComponent(GameComponentsLookup.CollectibleGiantToken); }
        set {
            if (value != isCollectibleGiantToken) {
                var index = GameComponentsLookup.CollectibleGiantToken;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Takes a recycled instance from this index's pool when one is waiting, and
                    // otherwise falls back to collectibleGiantTokenComponent. A marker has no
                    // fields, so it does not matter which instance fills the slot.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectibleGiantTokenComponent;

                    AddComponent(index, component);
                } else {
                    // Reached only when the flag is currently set, so the component is known to be
                    // present and RemoveComponent has something to remove.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same toggle pattern for the magnet marker. For example, on an entity without it,
    /// isCollectibleMagnet = true pops a pooled instance or uses collectibleMagnetComponent and
    /// adds it. A second true is skipped by the equality guard, and false then removes it.
    /// </summary>
    public bool isCollectibleMagnet {
        get { return HasComponent(GameComponentsLookup.CollectibleMagnet); }
        set {
            if (value != isCollectibleMagnet) {
                var index = GameComponentsLookup.CollectibleMagnet;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectibleMagnetComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The cast getter goes through GetComponent, which in Entitas throws when the entity lacks the
    /// component. Check hasCollectibleScore before reading Value.
    /// </summary>
    public CollectibleScoreComponent collectibleScore { get { return (CollectibleScoreComponent)GetComponent(GameComponentsLookup.CollectibleScore); } }
    public bool hasCollectibleScore { get { return HasComponent(GameComponentsLookup.CollectibleScore); } }

    /// <summary>
    /// CreateComponent gives a pooled CollectibleScoreComponent if one is free, or a new one. Value
    /// is written before AddComponent, so anything reacting to the add already sees the score.
    /// Calling this when a score is already attached throws, so use ReplaceCollectibleScore to
    /// change an existing value.
    /// </summary>
    public void AddCollectibleScore(int newValue) {
        var index = GameComponentsLookup.CollectibleScore;
        var component = CreateComponent<CollectibleScoreComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not a score is attached. When one is, the old instance is swapped for the
    /// new one and a replace event is raised. For example, an entity holding 10 that gets
    /// ReplaceCollectibleScore(25) reads collectibleScore.Value as 25 afterwards.
    /// </summary>
    public void ReplaceCollectibleScore(int newValue) {
        var index = GameComponentsLookup.CollectibleScore;
        var component = CreateComponent<CollectibleScoreComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Needs the component present. Call hasCollectibleScore first when unsure.
    /// </summary>
    public void RemoveCollectibleScore() {
        RemoveComponent(GameComponentsLookup.CollectibleScore);
    }

    /// <summary>
    /// Toggles the score-multiplier marker. Only a change of state adds or removes anything.
    /// </summary>
    public bool isCollectibleScoreMultiplier {
        get { return HasComponent(GameComponentsLookup.CollectibleScoreMultiplier); }
        set {
            if (value != isCollectibleScoreMultiplier) {
                var index = GameComponentsLookup.CollectibleScoreMultiplier;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectibleScoreMultiplierComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the speed-up marker with the same equality guard as the other flags, so redundant
    /// assignments are no-ops.
    /// </summary>
    public bool isCollectibleSpeedUp {
        get { return HasComponent(GameComponentsLookup.CollectibleSpeedUp); }
        set {
            if (value != isCollectibleSpeedUp) {
                var index = GameComponentsLookup.CollectibleSpeedUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectibleSpeedUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Float-valued stamina component. Reading it on an entity without it throws, so guard with
    /// hasCollectibleStamina.
    /// </summary>
    public CollectibleStaminaComponent collectibleStamina { get { return (CollectibleStaminaComponent)GetComponent(GameComponentsLookup.CollectibleStamina); } }
    public bool hasCollectibleStamina { get { return HasComponent(GameComponentsLookup.CollectibleStamina); } }

    /// <summary>
    /// Fills Value on a pooled or fresh instance, then attaches it. Use this only when
    /// hasCollectibleStamina is false.
    /// </summary>
    public void AddCollectibleStamina(float newValue) {
        var index = GameComponentsLookup.CollectibleStamina;
        var component = CreateComponent<CollectibleStaminaComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites any existing stamina amount or attaches one if none exists, so it is the call to
    /// use when the current state is unknown.
    /// </summary>
    public void ReplaceCollectibleStamina(float newValue) {
        var index = GameComponentsLookup.CollectibleStamina;
        var component = CreateComponent<CollectibleStaminaComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCollectibleStamina() {
        RemoveComponent(GameComponentsLookup.CollectibleStamina);
    }

    /// <summary>
    /// Toggles the upgrade-score marker. When the pool for its index is empty,
    /// collectibleUpgradeScoreComponent fills the slot.
    /// </summary>
    public bool isCollectibleUpgradeScore {
        get { return HasComponent(GameComponentsLookup.CollectibleUpgradeScore); }
        set {
            if (value != isCollectibleUpgradeScore) {
                var index = GameComponentsLookup.CollectibleUpgradeScore;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collectibleUpgradeScoreComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a SoundId string. The getter throws when the component is absent.
    /// </summary>
    public CollectSoundComponent collectSound { get { return (CollectSoundComponent)GetComponent(GameComponentsLookup.CollectSound); } }
    public bool hasCollectSound { get { return HasComponent(GameComponentsLookup.CollectSound); } }

    /// <summary>
    /// The string is stored as passed, with no check, so a null SoundId is kept as null.
    /// </summary>
    public void AddCollectSound(string newSoundId) {
        var index = GameComponentsLookup.CollectSound;
        var component = CreateComponent<CollectSoundComponent>(index);
        component.SoundId = newSoundId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the sound id on an entity that already has one, or attaches it otherwise.
    /// </summary>
    public void ReplaceCollectSound(string newSoundId) {
        var index = GameComponentsLookup.CollectSound;
        var component = CreateComponent<CollectSoundComponent>(index);
        component.SoundId = newSoundId;
        ReplaceComponent(index, component);
    }

    public void RemoveCollectSound() {
        RemoveComponent(GameComponentsLookup.CollectSound);
    }

    /// <summary>
    /// Collider data with two floats, OffsetY and SizeY.
    /// </summary>
    public ColliderSizeComponent colliderSize { get { return (ColliderSizeComponent)GetComponent(GameComponentsLookup.ColliderSize); } }
    public bool hasColliderSize { get { return HasComponent(GameComponentsLookup.ColliderSize); } }

    /// <summary>
    /// Both fields are written before AddComponent, so a listener reacting to the add never sees
    /// one field set and the other left from a recycled instance.
    /// </summary>
    public void AddColliderSize(float newOffsetY, float newSizeY) {
        var index = GameComponentsLookup.ColliderSize;
        var component = CreateComponent<ColliderSizeComponent>(index);
        component.OffsetY = newOffsetY;
        component.SizeY = newSizeY;
        AddComponent(index, component);
    }

    /// <summary>
    /// Takes both values again even when only one changes. The replacement is a new instance, so
    /// pass the old value for the field that stays the same.
    /// </summary>
    public void ReplaceColliderSize(float newOffsetY, float newSizeY) {
        var index = GameComponentsLookup.ColliderSize;
        var component = CreateComponent<ColliderSizeComponent>(index);
        component.OffsetY = newOffsetY;
        component.SizeY = newSizeY;
        ReplaceComponent(index, component);
    }

    public void RemoveColliderSize() {
        RemoveComponent(GameComponentsLookup.ColliderSize);
    }

    /// <summary>
    /// Toggles the companion marker. Removing it when absent is prevented by the equality guard.
    /// </summary>
    public bool isCompanion {
        get { return HasComponent(GameComponentsLookup.Companion); }
        set {
            if (value != isCompanion) {
                var index = GameComponentsLookup.Companion;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : companionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Stores a CompName string for the companion selection. Guard reads with
    /// hasCompanionSelectedName.
    /// </summary>
    public CompanionSelectedNameComponent companionSelectedName { get { return (CompanionSelectedNameComponent)GetComponent(GameComponentsLookup.CompanionSelectedName); } }
    public bool hasCompanionSelectedName { get { return HasComponent(GameComponentsLookup.CompanionSelectedName); } }

    /// <summary>
    /// Attaches the name. It throws if a name component is already on the entity.
    /// </summary>
    public void AddCompanionSelectedName(string newCompName) {
        var index = GameComponentsLookup.CompanionSelectedName;
        var component = CreateComponent<CompanionSelectedNameComponent>(index);
        component.CompName = newCompName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changes or sets the companion name regardless of whether one is present.
    /// </summary>
    public void ReplaceCompanionSelectedName(string newCompName) {
        var index = GameComponentsLookup.CompanionSelectedName;
        var component = CreateComponent<CompanionSelectedNameComponent>(index);
        component.CompName = newCompName;
        ReplaceComponent(index, component);
    }

    public void RemoveCompanionSelectedName() {
        RemoveComponent(GameComponentsLookup.CompanionSelectedName);
    }

    /// <summary>
    /// Holds an AbilityName string under the CurrentCharacterAbiltyName index. The getter throws
    /// when absent.
    /// </summary>
    public CurrentCharacterAbiltyNameComponent currentCharacterAbiltyName { get { return (CurrentCharacterAbiltyNameComponent)GetComponent(GameComponentsLookup.CurrentCharacterAbiltyName); } }
    public bool hasCurrentCharacterAbiltyName { get { return HasComponent(GameComponentsLookup.CurrentCharacterAbiltyName); } }

    /// <summary>
    /// Writes AbilityName on a pooled or new instance and attaches it. Valid only when the
    /// component is missing.
    /// </summary>
    public void AddCurrentCharacterAbiltyName(string newAbilityName) {
        var index = GameComponentsLookup.CurrentCharacterAbiltyName;
        var component = CreateComponent<CurrentCharacterAbiltyNameComponent>(index);
        component.AbilityName = newAbilityName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the ability name or attaches it if missing.
    /// </summary>
    public void ReplaceCurrentCharacterAbiltyName(string newAbilityName) {
        var index = GameComponentsLookup.CurrentCharacterAbiltyName;
        var component = CreateComponent<CurrentCharacterAbiltyNameComponent>(index);
        component.AbilityName = newAbilityName;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentCharacterAbiltyName() {
        RemoveComponent(GameComponentsLookup.CurrentCharacterAbiltyName);
    }

    /// <summary>
    /// Holds an int CharId. Reading it without hasCurrentCharacterId being true throws.
    /// </summary>
    public CurrentCharacterIdComponent currentCharacterId { get { return (CurrentCharacterIdComponent)GetComponent(GameComponentsLookup.CurrentCharacterId); } }
    public bool hasCurrentCharacterId { get { return HasComponent(GameComponentsLookup.CurrentCharacterId); } }

    /// <summary>
    /// Attaches the character id. Use the Replace form to switch characters on an entity that
    /// already has one.
    /// </summary>
    public void AddCurrentCharacterId(int newCharId) {
        var index = GameComponentsLookup.CurrentCharacterId;
        var component = CreateComponent<CurrentCharacterIdComponent>(index);
        component.CharId = newCharId;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, ReplaceCurrentCharacterId(3) on an entity holding 1 leaves
    /// currentCharacterId.CharId as 3 and raises a replace event.
    /// </summary>
    public void ReplaceCurrentCharacterId(int newCharId) {
        var index = GameComponentsLookup.CurrentCharacterId;
        var component = CreateComponent<CurrentCharacterIdComponent>(index);
        component.CharId = newCharId;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentCharacterId() {
        RemoveComponent(GameComponentsLookup.CurrentCharacterId);
    }

    /// <summary>
    /// Maps each CollectibleType to a pair of a DailyMissionGroup and an int.
    /// </summary>
    public DailyMissionCollectComponent dailyMissionCollect { get { return (DailyMissionCollectComponent)GetComponent(GameComponentsLookup.DailyMissionCollect); } }
    public bool hasDailyMissionCollect { get { return HasComponent(GameComponentsLookup.DailyMissionCollect); } }

    /// <summary>
    /// The component keeps a reference to the caller's dictionary rather than a copy. Later edits
    /// to that dictionary show through the component without any replace event, so call
    /// ReplaceDailyMissionCollect when observers must react.
    /// </summary>
    public void AddDailyMissionCollect(Dictionary<CollectibleType, KeyValuePair<DailyMissionGroup, int>> newMissionDict) {
        var index = GameComponentsLookup.DailyMissionCollect;
        var component = CreateComponent<DailyMissionCollectComponent>(index);
        component.MissionDict = newMissionDict;
        AddComponent(index, component);
    }

    /// <summary>
    /// Can be passed the same dictionary that is already stored, to signal a change made in place.
    /// </summary>
    public void ReplaceDailyMissionCollect(Dictionary<CollectibleType, KeyValuePair<DailyMissionGroup, int>> newMissionDict) {
        var index = GameComponentsLookup.DailyMissionCollect;
        var component = CreateComponent<DailyMissionCollectComponent>(index);
        component.MissionDict = newMissionDict;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionCollect() {
        RemoveComponent(GameComponentsLookup.DailyMissionCollect);
    }

    /// <summary>
    /// Holds a Group and an int in the lowercase field score. The getter throws when absent.
    /// </summary>
    public DailyMissionCollectScoreComponent dailyMissionCollectScore { get { return (DailyMissionCollectScoreComponent)GetComponent(GameComponentsLookup.DailyMissionCollectScore); } }
    public bool hasDailyMissionCollectScore { get { return HasComponent(GameComponentsLookup.DailyMissionCollectScore); } }

    /// <summary>
    /// Both fields are set before the component is attached.
    /// </summary>
    public void AddDailyMissionCollectScore(DailyMissionGroup newGroup, int newScore) {
        var index = GameComponentsLookup.DailyMissionCollectScore;
        var component = CreateComponent<DailyMissionCollectScoreComponent>(index);
        component.Group = newGroup;
        component.score = newScore;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both the group and the score together. There is no way to change just one field
    /// through this method.
    /// </summary>
    public void ReplaceDailyMissionCollectScore(DailyMissionGroup newGroup, int newScore) {
        var index = GameComponentsLookup.DailyMissionCollectScore;
        var component = CreateComponent<DailyMissionCollectScoreComponent>(index);
        component.Group = newGroup;
        component.score = newScore;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionCollectScore() {
        RemoveComponent(GameComponentsLookup.DailyMissionCollectScore);
    }

    /// <summary>
    /// Pairs a DailyMissionGroup with an int Value.
    /// </summary>
    public DailyMissionDestroyObstacleComponent dailyMissionDestroyObstacle { get { return (DailyMissionDestroyObstacleComponent)GetComponent(GameComponentsLookup.DailyMissionDestroyObstacle); } }
    public bool hasDailyMissionDestroyObstacle { get { return HasComponent(GameComponentsLookup.DailyMissionDestroyObstacle); } }

    /// <summary>
    /// Attaches a new instance with both fields filled. It throws if one is already present.
    /// </summary>
    public void AddDailyMissionDestroyObstacle(DailyMissionGroup newGroup, int newValue) {
        var index = GameComponentsLookup.DailyMissionDestroyObstacle;
        var component = CreateComponent<DailyMissionDestroyObstacleComponent>(index);
        component.Group = newGroup;
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets both fields on a fresh instance and swaps it in, or adds it when missing.
    /// </summary>
    public void ReplaceDailyMissionDestroyObstacle(DailyMissionGroup newGroup, int newValue) {
        var index = GameComponentsLookup.DailyMissionDestroyObstacle;
        var component = CreateComponent<DailyMissionDestroyObstacleComponent>(index);
        component.Group = newGroup;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionDestroyObstacle() {
        RemoveComponent(GameComponentsLookup.DailyMissionDestroyObstacle);
    }

    /// <summary>
    /// Carries only a Group field.
    /// </summary>
    public DailyMissionPlayMissionsComponent dailyMissionPlayMissions { get { return (DailyMissionPlayMissionsComponent)GetComponent(GameComponentsLookup.DailyMissionPlayMissions); } }
    public bool hasDailyMissionPlayMissions { get { return HasComponent(GameComponentsLookup.DailyMissionPlayMissions); } }

    /// <summary>
    /// Adds the group-only component. Use ReplaceDailyMissionPlayMissions when it may already
    /// exist.
    /// </summary>
    public void AddDailyMissionPlayMissions(DailyMissionGroup newGroup) {
        var index = GameComponentsLookup.DailyMissionPlayMissions;
        var component = CreateComponent<DailyMissionPlayMissionsComponent>(index);
        component.Group = newGroup;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionPlayMissions(DailyMissionGroup newGroup) {
        var index = GameComponentsLookup.DailyMissionPlayMissions;
        var component = CreateComponent<DailyMissionPlayMissionsComponent>(index);
        component.Group = newGroup;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionPlayMissions() {
        RemoveComponent(GameComponentsLookup.DailyMissionPlayMissions);
    }

    /// <summary>
    /// Also carries only a Group field, under its own index, separate from the play-missions
    /// component.
    /// </summary>
    public DailyMissionPlayRunComponent dailyMissionPlayRun { get { return (DailyMissionPlayRunComponent)GetComponent(GameComponentsLookup.DailyMissionPlayRun); } }
    public bool hasDailyMissionPlayRun { get { return HasComponent(GameComponentsLookup.DailyMissionPlayRun); } }

    /// <summary>
    /// Attaches it. It fails when already present.
    /// </summary>
    public void AddDailyMissionPlayRun(DailyMissionGroup newGroup) {
        var index = GameComponentsLookup.DailyMissionPlayRun;
        var component = CreateComponent<DailyMissionPlayRunComponent>(index);
        component.Group = newGroup;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionPlayRun(DailyMissionGroup newGroup) {
        var index = GameComponentsLookup.DailyMissionPlayRun;
        var component = CreateComponent<DailyMissionPlayRunComponent>(index);
        component.Group = newGroup;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionPlayRun() {
        RemoveComponent(GameComponentsLookup.DailyMissionPlayRun);
    }

    /// <summary>
    /// Holds a UnityEngine.Vector3. Because Vector3 is a struct, the stored value is a copy, and
    /// changing the caller's vector later does not change the component.
    /// </summary>
    public DeadBodyPositionComponent deadBodyPosition { get { return (DeadBodyPositionComponent)GetComponent(GameComponentsLookup.DeadBodyPosition); } }
    public bool hasDeadBodyPosition { get { return HasComponent(GameComponentsLookup.DeadBodyPosition); } }

    /// <summary>
    /// Copies the position into a pooled or new instance and attaches it.
    /// </summary>
    public void AddDeadBodyPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.DeadBodyPosition;
        var component = CreateComponent<DeadBodyPositionComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the stored position or attaches it if absent.
    /// </summary>
    public void ReplaceDeadBodyPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.DeadBodyPosition;
        var component = CreateComponent<DeadBodyPositionComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDeadBodyPosition() {
        RemoveComponent(GameComponentsLookup.DeadBodyPosition);
    }

    /// <summary>
    /// Toggles the dead marker. Assigning true to an entity that is already dead does nothing.
    /// </summary>
    public bool isDead {
        get { return HasComponent(GameComponentsLookup.Dead); }
        set {
            if (value != isDead) {
                var index = GameComponentsLookup.Dead;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : deadComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the death-handled marker. It is independent of isDead, so setting one does not set
    /// the other.
    /// </summary>
    public bool isDeathHandled {
        get { return HasComponent(GameComponentsLookup.DeathHandled); }
        set {
            if (value != isDeathHandled) {
                var index = GameComponentsLookup.DeathHandled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : deathHandledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the destroyed marker. Only a real change of state adds or removes the component.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(GameComponentsLookup.Destroyed); }
        set {
            if (value != isDestroyed) {
                var index = GameComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the destroy-zoned marker. When no pooled instance is free, destroyZonedComponent is
    /// used.
    /// </summary>
    public bool isDestroyZoned {
        get { return HasComponent(GameComponentsLookup.DestroyZoned); }
        set {
            if (value != isDestroyZoned) {
                var index = GameComponentsLookup.DestroyZoned;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyZonedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds two ints, CurrentLevel and Progress.
    /// </summary>
    public DifficultyComponent difficulty { get { return (DifficultyComponent)GetComponent(GameComponentsLookup.Difficulty); } }
    public bool hasDifficulty { get { return HasComponent(GameComponentsLookup.Difficulty); } }

    /// <summary>
    /// Both ints are written before AddComponent. Calling this when difficulty is already attached
    /// throws.
    /// </summary>
    public void AddDifficulty(int newCurrentLevel, int newProgress) {
        var index = GameComponentsLookup.Difficulty;
        var component = CreateComponent<DifficultyComponent>(index);
        component.CurrentLevel = newCurrentLevel;
        component.Progress = newProgress;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, ReplaceDifficulty(2, 0) on an entity holding (1, 40) leaves CurrentLevel 2 and
    /// Progress 0. Both values must be supplied each time.
    /// </summary>
    public void ReplaceDifficulty(int newCurrentLevel, int newProgress) {
        var index = GameComponentsLookup.Difficulty;
        var component = CreateComponent<DifficultyComponent>(index);
        component.CurrentLevel = newCurrentLevel;
        component.Progress = newProgress;
        ReplaceComponent(index, component);
    }

    public void RemoveDifficulty() {
        RemoveComponent(GameComponentsLookup.Difficulty);
    }

    /// <summary>
    /// Toggles the disable-colliders marker with the usual no-op on an unchanged value.
    /// </summary>
    public bool isDisableColliders {
        get { return HasComponent(GameComponentsLookup.DisableColliders); }
        set {
            if (value != isDisableColliders) {
                var index = GameComponentsLookup.DisableColliders;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : disableCollidersComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a bool Activated and a float Delay.
    /// </summary>
    public DroppingComponent dropping { get { return (DroppingComponent)GetComponent(GameComponentsLookup.Dropping); } }
    public bool hasDropping { get { return HasComponent(GameComponentsLookup.Dropping); } }

    /// <summary>
    /// Attaches the component with both fields set. The two values are stored as given, with no
    /// range check on Delay.
    /// </summary>
    public void AddDropping(bool newActivated, float newDelay) {
        var index = GameComponentsLookup.Dropping;
        var component = CreateComponent<DroppingComponent>(index);
        component.Activated = newActivated;
        component.Delay = newDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new instance with both fields, or adds it when absent.
    /// </summary>
    public void ReplaceDropping(bool newActivated, float newDelay) {
        var index = GameComponentsLookup.Dropping;
        var component = CreateComponent<DroppingComponent>(index);
        component.Activated = newActivated;
        component.Delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveDropping() {
        RemoveComponent(GameComponentsLookup.Dropping);
    }

    /// <summary>
    /// Toggles the dying-animation-finished marker. Repeated assignments of the same value are
    /// ignored.
    /// </summary>
    public bool isDyingAnimFinished {
        get { return HasComponent(GameComponentsLookup.DyingAnimFinished); }
        set {
            if (value != isDyingAnimFinished) {
                var index = GameComponentsLookup.DyingAnimFinished;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : dyingAnimFinishedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a Dictionary from string to int in Map. The getter throws when absent.
    /// </summary>
    public EndlessAbilityCollectionDictionaryComponent endlessAbilityCollectionDictionary { get { return (EndlessAbilityCollectionDictionaryComponent)GetComponent(GameComponentsLookup.EndlessAbilityCollectionDictionary); } }
    public bool hasEndlessAbilityCollectionDictionary { get { return HasComponent(GameComponentsLookup.EndlessAbilityCollectionDictionary); } }

    /// <summary>
    /// Stores the caller's dictionary by reference, so entries added to it later appear in Map
    /// without a replace event.
    /// </summary>
    public void AddEndlessAbilityCollectionDictionary(Dictionary<string, int> newMap) {
        var index = GameComponentsLookup.EndlessAbilityCollectionDictionary;
        var component = CreateComponent<EndlessAbilityCollectionDictionaryComponent>(index);
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole map reference. Passing the already-stored dictionary still raises a
    /// replace event.
    /// </summary>
    public void ReplaceEndlessAbilityCollectionDictionary(Dictionary<string, int> newMap) {
        var index = GameComponentsLookup.EndlessAbilityCollectionDictionary;
        var component = CreateComponent<EndlessAbilityCollectionDictionaryComponent>(index);
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessAbilityCollectionDictionary() {
        RemoveComponent(GameComponentsLookup.EndlessAbilityCollectionDictionary);
    }

    /// <summary>
    /// Holds a List of Land values in AvailableSkins.
    /// </summary>
    public EndlessAvailableSkinsComponent endlessAvailableSkins { get { return (EndlessAvailableSkinsComponent)GetComponent(GameComponentsLookup.EndlessAvailableSkins); } }
    public bool hasEndlessAvailableSkins { get { return HasComponent(GameComponentsLookup.EndlessAvailableSkins); } }

    /// <summary>
    /// The list is kept by reference, not copied.
    /// </summary>
    public void AddEndlessAvailableSkins(List<Land> newAvailableSkins) {
        var index = GameComponentsLookup.EndlessAvailableSkins;
        var component = CreateComponent<EndlessAvailableSkinsComponent>(index);
        component.AvailableSkins = newAvailableSkins;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to publish a changed skin list so observers of the replace event see it.
    /// </summary>
    public void ReplaceEndlessAvailableSkins(List<Land> newAvailableSkins) {
        var index = GameComponentsLookup.EndlessAvailableSkins;
        var component = CreateComponent<EndlessAvailableSkinsComponent>(index);
        component.AvailableSkins = newAvailableSkins;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessAvailableSkins() {
        RemoveComponent(GameComponentsLookup.EndlessAvailableSkins);
    }

    /// <summary>
    /// Holds a list of stage-part data in Parts.
    /// </summary>
    public EndlessAvailableStagePartsComponent endlessAvailableStageParts { get { return (EndlessAvailableStagePartsComponent)GetComponent(GameComponentsLookup.EndlessAvailableStageParts); } }
    public bool hasEndlessAvailableStageParts { get { return HasComponent(GameComponentsLookup.EndlessAvailableStageParts); } }

    /// <summary>
    /// Stores the list reference as passed. Adding to the caller's list later changes what Parts
    /// holds.
    /// </summary>
    public void AddEndlessAvailableStageParts(List<Selrolor.MinisRun.EndlessStagePartData> newParts) {
        var index = GameComponentsLookup.EndlessAvailableStageParts;
        var component = CreateComponent<EndlessAvailableStagePartsComponent>(index);
        component.Parts = newParts;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the parts list or attaches it when absent.
    /// </summary>
    public void ReplaceEndlessAvailableStageParts(List<Selrolor.MinisRun.EndlessStagePartData> newParts) {
        var index = GameComponentsLookup.EndlessAvailableStageParts;
        var component = CreateComponent<EndlessAvailableStagePartsComponent>(index);
        component.Parts = newParts;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessAvailableStageParts() {
        RemoveComponent(GameComponentsLookup.EndlessAvailableStageParts);
    }

    /// <summary>
    /// Toggles the chest-animation-done marker. Only a change of state reaches AddComponent or
    /// RemoveComponent.
    /// </summary>
    public bool isEndlessChestAnimationDone {
        get { return HasComponent(GameComponentsLookup.EndlessChestAnimationDone); }
        set {
            if (value != isEndlessChestAnimationDone) {
                var index = GameComponentsLookup.EndlessChestAnimationDone;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : endlessChestAnimationDoneComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the chest-in-tunnel marker with the same guard and pool fallback as the other flags.
    /// </summary>
    public bool isEndlessChestInTunnel {
        get { return HasComponent(GameComponentsLookup.EndlessChestInTunnel); }
        set {
            if (value != isEndlessChestInTunnel) {
                var index = GameComponentsLookup.EndlessChestInTunnel;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : endlessChestInTunnelComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a List of ints in Parts.
    /// </summary>
    public EndlessCompletedPartsInStageComponent endlessCompletedPartsInStage { get { return (EndlessCompletedPartsInStageComponent)GetComponent(GameComponentsLookup.EndlessCompletedPartsInStage); } }
    public bool hasEndlessCompletedPartsInStage { get { return HasComponent(GameComponentsLookup.EndlessCompletedPartsInStage); } }

    /// <summary>
    /// Attaches the list by reference. It throws when the component is already present.
    /// </summary>
    public void AddEndlessCompletedPartsInStage(List<int> newParts) {
        var index = GameComponentsLookup.EndlessCompletedPartsInStage;
        var component = CreateComponent<EndlessCompletedPartsInStageComponent>(index);
        component.Parts = newParts;
        AddComponent(index, component);
    }

    /// <summary>
    /// Publishes a new or in-place-edited list and raises a replace event when the component
    /// exists.
    /// </summary>
    public void ReplaceEndlessCompletedPartsInStage(List<int> newParts) {
        var index = GameComponentsLookup.EndlessCompletedPartsInStage;
        var component = CreateComponent<EndlessCompletedPartsInStageComponent>(index);
        component.Parts = newParts;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessCompletedPartsInStage() {
        RemoveComponent(GameComponentsLookup.EndlessCompletedPartsInStage);
    }

    /// <summary>
    /// Holds a single int PartIndex.
    /// </summary>
    public EndlessCurrentPartComponent endlessCurrentPart { get { return (EndlessCurrentPartComponent)GetComponent(GameComponentsLookup.EndlessCurrentPart); } }
    public bool hasEndlessCurrentPart { get { return HasComponent(GameComponentsLookup.EndlessCurrentPart); } }

    /// <summary>
    /// Attaches the part index. Use ReplaceEndlessCurrentPart to advance it afterwards.
    /// </summary>
    public void AddEndlessCurrentPart(int newPartIndex) {
        var index = GameComponentsLookup.EndlessCurrentPart;
        var component = CreateComponent<EndlessCurrentPartComponent>(index);
        component.PartIndex = newPartIndex;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, advancing from part 4 to part 5 is ReplaceEndlessCurrentPart(5), after which
    /// endlessCurrentPart.PartIndex reads 5.
    /// </summary>
    public void ReplaceEndlessCurrentPart(int newPartIndex) {
        var index = GameComponentsLookup.EndlessCurrentPart;
        var component = CreateComponent<EndlessCurrentPartComponent>(index);
        component.PartIndex = newPartIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessCurrentPart() {
        RemoveComponent(GameComponentsLookup.EndlessCurrentPart);
    }

    /// <summary>
    /// Holds a float Distance, an int Id and a string in the lowercase field levelId.
    /// </summary>
    public EndlessCurrentPartDistance endlessCurrentPartDistance { get { return (EndlessCurrentPartDistance)GetComponent(GameComponentsLookup.EndlessCurrentPartDistance); } }
    public bool hasEndlessCurrentPartDistance { get { return HasComponent(GameComponentsLookup.EndlessCurrentPartDistance); } }

    /// <summary>
    /// All three fields are written before attaching, so a recycled instance never leaks old values
    /// into an add event.
    /// </summary>
    public void AddEndlessCurrentPartDistance(float newDistance, int newId, string newLevelId) {
        var index = GameComponentsLookup.EndlessCurrentPartDistance;
        var component = CreateComponent<EndlessCurrentPartDistance>(index);
        component.Distance = newDistance;
        component.Id = newId;
        component.levelId = newLevelId;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three values must be passed even if only the distance changes, because the replacement
    /// is a separate instance.
    /// </summary>
    public void ReplaceEndlessCurrentPartDistance(float newDistance, int newId, string newLevelId) {
        var index = GameComponentsLookup.EndlessCurrentPartDistance;
        var component = CreateComponent<EndlessCurrentPartDistance>(index);
        component.Distance = newDistance;
        component.Id = newId;
        component.levelId = newLevelId;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessCurrentPartDistance() {
        RemoveComponent(GameComponentsLookup.EndlessCurrentPartDistance);
    }

    /// <summary>
    /// Holds a list of IEndlessCurrentPartListener objects in the lowercase field value.
    /// </summary>
    public EndlessCurrentPartListenerComponent endlessCurrentPartListener { get { return (EndlessCurrentPartListenerComponent)GetComponent(GameComponentsLookup.EndlessCurrentPartListener); } }
    public bool hasEndlessCurrentPartListener { get { return HasComponent(GameComponentsLookup.EndlessCurrentPartListener); } }

    /// <summary>
    /// Attaches a whole listener list at once. For adding one listener at a time, use the
    /// single-listener overload below.
    /// </summary>
    public void AddEndlessCurrentPartListener(List<IEndlessCurrentPartListener> newValue) {
        var index = GameComponentsLookup.EndlessCurrentPartListener;
        var component = CreateComponent<EndlessCurrentPartListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the stored list for the given one. The single-listener helpers call this to raise a
    /// replace event after editing the list in place.
    /// </summary>
    public void ReplaceEndlessCurrentPartListener(List<IEndlessCurrentPartListener> newValue) {
        var index = GameComponentsLookup.EndlessCurrentPartListener;
        var component = CreateComponent<EndlessCurrentPartListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessCurrentPartListener() {
        RemoveComponent(GameComponentsLookup.EndlessCurrentPartListener);
    }

    /// <summary>
    /// Appends one listener, creating the list when the component is missing, then routes through
    /// ReplaceEndlessCurrentPartListener. That call adds the component on first use and replaces it
    /// afterwards, so this overload is safe to call in either state. Adding the same listener twice
    /// stores it twice.
    /// </summary>
    public void AddEndlessCurrentPartListener(IEndlessCurrentPartListener value) {
        var list = hasEndlessCurrentPartListener ? endlessCurrentPartListener.value : new System.Collections.Generic.List<IEndlessCurrentPartListener>();
        list.Add(value);
        // The list is the same object when the component already existed. The Replace call is what
        // raises the replace event, because the in-place Add raises none.
        ReplaceEndlessCurrentPartListener(list);
    }

    /// <summary>
    /// Removes one listener and, by default, drops the whole component once the list becomes empty.
    /// Passing false for removeComponentWhenEmpty keeps an empty list attached instead.
    /// </summary>
    public void RemoveEndlessCurrentPartListener(IEndlessCurrentPartListener value, bool removeComponentWhenEmpty = true) {
        // Reads through the getter, which throws if no listener component is attached. Only call
        // this when hasEndlessCurrentPartListener is true.
        var list = endlessCurrentPartListener.value;
        // List.Remove drops only the first matching entry and does nothing when the listener is
        // not in the list. A duplicate added twice needs two calls to clear.
        list.Remove(value);
        // For example, with one listener and the default flag, the count drops to 0 and the
        // component is removed. With two listeners, one remains and the list is re-published
        // through Replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveEndlessCurrentPartListener();
        } else {
            ReplaceEndlessCurrentPartListener(list);
        }
    }

    /// <summary>
    /// Holds an int StageId. The getter throws when absent.
    /// </summary>
    public EndlessCurrentStageComponent endlessCurrentStage { get { return (EndlessCurrentStageComponent)GetComponent(GameComponentsLookup.EndlessCurrentStage); } }
    public bool hasEndlessCurrentStage { get { return HasComponent(GameComponentsLookup.EndlessCurrentStage); } }

    /// <summary>
    /// Attaches the stage id. It throws when one is already present.
    /// </summary>
    public void AddEndlessCurrentStage(int newStageId) {
        var index = GameComponentsLookup.EndlessCurrentStage;
        var component = CreateComponent<EndlessCurrentStageComponent>(index);
        component.StageId = newStageId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moves the entity to another stage id, or attaches one if none exists, raising a replace
    /// event in the first case.
    /// </summary>
    public void ReplaceEndlessCurrentStage(int newStageId) {
        var index = GameComponentsLookup.EndlessCurrentStage;
        var component = CreateComponent<EndlessCurrentStageComponent>(index);
        component.StageId = newStageId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Requires the component to be present. Check hasEndlessCurrentStage first when unsure.
    /// </summary>
    public void RemoveEndlessCurrentStage() {
        RemoveComponent(GameComponentsLookup.EndlessCurrentStage);
    }

    /// <summary>
    /// Holds a stage-data object in Data. Reading it without hasEndlessCurrentStageData being true
    /// throws.
    /// </summary>
    public EndlessCurrentStageDataComponent endlessCurrentStageData { get { return (EndlessCurrentStageDataComponent)GetComponent(GameComponentsLookup.EndlessCurrentStageData); } }
    public bool hasEndlessCurrentStageData { get { return HasComponent(GameComponentsLookup.EndlessCurrentStageData); } }

    /// <summary>
    /// Stores the reference to the given stage data and attaches the component. It fails if stage
    /// data is already attached.
    /// </summary>
    public void AddEndlessCurrentStageData(Selrolor.MinisRun.EndlessStageData newData) {
        var index = GameComponentsLookup.EndlessCurrentStageData;
        var component = CreateComponent<EndlessCurrentStageDataComponent>(index);
        component.Data = newData;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stage data reference, or attaches it when missing, so it is the call to use
    /// when switching stages.
    /// </summary>
    public void ReplaceEndlessCurrentStageData(Selrolor.MinisRun.EndlessStageData newData) {
        var index = GameComponentsLookup.EndlessCurrentStageData;
        var component = CreateComponent<EndlessCurrentStageDataComponent>(index);
        component.Data = newData;
        ReplaceComponent(index, component);
    }
}
