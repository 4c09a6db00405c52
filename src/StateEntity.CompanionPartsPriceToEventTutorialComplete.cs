/*
 * Gives StateEntity named accessors for the components it stores at fixed indices 35 through 67,
 * so callers never handle raw indices or casts. Components that carry data are exposed through a
 * casting getter, a has-check and Add, Replace and Remove methods. Those methods fetch an instance
 * with CreateComponent, copy their parameters into it, and pass it to AddComponent or
 * ReplaceComponent under the component's index. Components without data appear as bool properties
 * whose setters add or remove the component only when the value changes. The index number is the
 * only link between a property and its component type, so every accessor for one component must
 * use the same number.
 */
using System;
using System.Collections.Generic;
using Selrolor.MinisRun;

public sealed partial class StateEntity : Entitas.Entity, IDestroyedEntity, IO7SdkCallEntity
{
    /// <summary>
    /// Works whether or not index 35 is already set, because Entitas ReplaceComponent adds the
    /// component when it is absent and otherwise swaps it and pushes the old instance into the
    /// pool. Calling it with (3, 100) and then (3, 150) leaves one component with Amount 150.
    /// </summary>
    public void ReplaceCompanionPartsPrice(int newCompanionId, int newAmount)
    {
        var index = 35;
        // CreateComponent may hand back a pooled instance that still holds the values of its last
        // use. Both fields are overwritten before the component is attached, so any field added to
        // the component type needs an assignment here as well.
        var component = (CompanionPartsPriceComponent)CreateComponent(index, typeof(CompanionPartsPriceComponent));
        component.CompanionId = newCompanionId;
        component.Amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveCompanionPartsPrice()
    {
        // Entitas RemoveComponent throws when index 35 holds nothing, so callers who are unsure
        // must check first. The removed instance goes back into the pool that CreateComponent
        // draws from.
        RemoveComponent(35);
    }

    /// <summary>
    /// Entitas GetComponent throws on an empty index, so read companionSelected only after
    /// hasCompanionSelected returns true. The cast holds because the Add and Replace methods below
    /// store a CompanionSelectedComponent at 36.
    /// </summary>
    public CompanionSelectedComponent companionSelected { get { return (CompanionSelectedComponent)GetComponent(36); } }
    public bool hasCompanionSelected { get { return HasComponent(36); } }

    /// <summary>
    /// Call this only when index 36 is empty, because AddComponent throws on an occupied index. For
    /// example, AddCompanionSelected(4) followed by companionSelected.CompId yields 4.
    /// </summary>
    public void AddCompanionSelected(int newCompId)
    {
        var index = 36;
        var component = (CompanionSelectedComponent)CreateComponent(index, typeof(CompanionSelectedComponent));
        component.CompId = newCompId;
        AddComponent(index, component);
    }

    /// <summary>
    /// If a component is already present, the entity raises a replaced event rather than an added
    /// event. Groups and reactive systems that watch index 36 see that difference.
    /// </summary>
    public void ReplaceCompanionSelected(int newCompId)
    {
        var index = 36;
        var component = (CompanionSelectedComponent)CreateComponent(index, typeof(CompanionSelectedComponent));
        component.CompId = newCompId;
        ReplaceComponent(index, component);
    }

    public void RemoveCompanionSelected()
    {
        RemoveComponent(36);
    }

    public CompanionsStaticBalancingDataComponent companionsStaticBalancingData
    {
        get { return (CompanionsStaticBalancingDataComponent) GetComponent(37); }
    }

    public bool hasCompanionsStaticBalancingData
    {
        get { return HasComponent(37); }
    }

    /// <summary>
    /// Both dictionaries are set in one call. To change only the names, pass the current map back
    /// in, for example ReplaceCompanionsStaticBalancingData(companionsStaticBalancingData.Map,
    /// newNames).
    /// </summary>
    public void AddCompanionsStaticBalancingData(Dictionary<int, CompanionsStaticBalancingData> newMap,
        Dictionary<int, string> newNames)
    {
        var index = 37;
        var component =
            (CompanionsStaticBalancingDataComponent) CreateComponent(index,
                typeof(CompanionsStaticBalancingDataComponent));
        component.Map = newMap;
        component.Names = newNames;
        AddComponent(index, component);
    }

    public void ReplaceCompanionsStaticBalancingData(Dictionary<int, CompanionsStaticBalancingData> newMap,
        Dictionary<int, string> newNames)
    {
        var index = 37;
        var component =
            (CompanionsStaticBalancingDataComponent) CreateComponent(index,
                typeof(CompanionsStaticBalancingDataComponent));
        component.Map = newMap;
        component.Names = newNames;
        ReplaceComponent(index, component);
    }

    public void RemoveCompanionsStaticBalancingData()
    {
        RemoveComponent(37);
    }

    public CompanionsUpgradesBalancingDataComponent companionsUpgradesBalancingData { get { return (CompanionsUpgradesBalancingDataComponent)GetComponent(38); } }
    public bool hasCompanionsUpgradesBalancingData { get { return HasComponent(38); } }

    /// <summary>
    /// Each int key maps to a list, so one key can carry several CompanionsUpgradesBalancingData
    /// entries. The method stores whatever dictionary it receives and checks nothing about it.
    /// </summary>
    public void AddCompanionsUpgradesBalancingData(Dictionary<int, List<CompanionsUpgradesBalancingData>> newMap)
    {
        var index = 38;
        var component = (CompanionsUpgradesBalancingDataComponent)CreateComponent(index, typeof(CompanionsUpgradesBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    public void ReplaceCompanionsUpgradesBalancingData(Dictionary<int, List<CompanionsUpgradesBalancingData>> newMap)
    {
        var index = 38;
        var component = (CompanionsUpgradesBalancingDataComponent)CreateComponent(index, typeof(CompanionsUpgradesBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveCompanionsUpgradesBalancingData()
    {
        RemoveComponent(38);
    }

    public CompanionToFocusInSelectionComponent companionToFocusInSelection { get { return (CompanionToFocusInSelectionComponent)GetComponent(39); } }
    public bool hasCompanionToFocusInSelection { get { return HasComponent(39); } }

    /// <summary>
    /// Holds one companion id at a time. Moving focus from id 2 to id 7 therefore needs
    /// ReplaceCompanionToFocusInSelection(7), because a second Add on index 39 throws.
    /// </summary>
    public void AddCompanionToFocusInSelection(int newCompanionId)
    {
        var index = 39;
        var component = (CompanionToFocusInSelectionComponent)CreateComponent(index, typeof(CompanionToFocusInSelectionComponent));
        component.CompanionId = newCompanionId;
        AddComponent(index, component);
    }

    public void ReplaceCompanionToFocusInSelection(int newCompanionId)
    {
        var index = 39;
        var component = (CompanionToFocusInSelectionComponent)CreateComponent(index, typeof(CompanionToFocusInSelectionComponent));
        component.CompanionId = newCompanionId;
        ReplaceComponent(index, component);
    }

    public void RemoveCompanionToFocusInSelection()
    {
        RemoveComponent(39);
    }

    public CurrentProgressComponent currentProgress
    {
        get { return (CurrentProgressComponent) GetComponent(40); }
    }

    public bool hasCurrentProgress
    {
        get { return HasComponent(40); }
    }

    /// <summary>
    /// All three parameters are ints, in the order level, amount, required. Swapping two of them at
    /// a call site still compiles, so check positional calls carefully.
    /// </summary>
    public void AddCurrentProgress(int newLevel, int newAmount, int newRequired)
    {
        var index = 40;
        var component =
            (CurrentProgressComponent) CreateComponent(index, typeof(CurrentProgressComponent));
        component.Level = newLevel;
        component.Amount = newAmount;
        component.Required = newRequired;
        AddComponent(index, component);
    }

    public void ReplaceCurrentProgress(int newLevel, int newAmount, int newRequired)
    {
        var index = 40;
        var component =
            (CurrentProgressComponent) CreateComponent(index, typeof(CurrentProgressComponent));
        component.Level = newLevel;
        component.Amount = newAmount;
        component.Required = newRequired;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentProgress()
    {
        RemoveComponent(40);
    }

    public CurrentRealTimeComponent currentRealTime
    {
        get { return (CurrentRealTimeComponent) GetComponent(41); }
    }

    public bool hasCurrentRealTime
    {
        get { return HasComponent(41); }
    }

    /// <summary>
    /// DateTime is a value type, so the component keeps its own copy of newCurrentTime. Later
    /// changes to the caller's variable do not reach it, and a new time has to go through
    /// ReplaceCurrentRealTime.
    /// </summary>
    public void AddCurrentRealTime(DateTime newCurrentTime)
    {
        var index = 41;
        var component =
            (CurrentRealTimeComponent) CreateComponent(index, typeof(CurrentRealTimeComponent));
        component.CurrentTime = newCurrentTime;
        AddComponent(index, component);
    }

    public void ReplaceCurrentRealTime(DateTime newCurrentTime)
    {
        var index = 41;
        var component =
            (CurrentRealTimeComponent) CreateComponent(index, typeof(CurrentRealTimeComponent));
        component.CurrentTime = newCurrentTime;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentRealTime()
    {
        RemoveComponent(41);
    }

    public CurrentTimeListenerComponent currentTimeListener
    {
        get { return (CurrentTimeListenerComponent) GetComponent(42); }
    }

    public bool hasCurrentTimeListener
    {
        get { return HasComponent(42); }
    }

    /// <summary>
    /// An entity holds only one ICurrentTimeListener at index 42. A second Add throws, and
    /// ReplaceCurrentTimeListener drops the earlier listener from this entity.
    /// </summary>
    public void AddCurrentTimeListener(ICurrentTimeListener newListener)
    {
        var index = 42;
        var component =
            (CurrentTimeListenerComponent) CreateComponent(index, typeof(CurrentTimeListenerComponent));
        // The field name is lowercase listener, unlike the PascalCase fields of most components in
        // this file.
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceCurrentTimeListener(ICurrentTimeListener newListener)
    {
        var index = 42;
        var component =
            (CurrentTimeListenerComponent) CreateComponent(index, typeof(CurrentTimeListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentTimeListener()
    {
        RemoveComponent(42);
    }

    public DailyMissionChestStateUpdateComponent dailyMissionChestStateUpdate
    {
        get { return (DailyMissionChestStateUpdateComponent)GetComponent(43); }
    }

    public bool hasDailyMissionChestStateUpdate
    {
        get { return HasComponent(43); }
    }

    /// <summary>
    /// Stores a single bool, so calling AddDailyMissionChestStateUpdate(false) still attaches a
    /// component. hasDailyMissionChestStateUpdate reports presence, not the IsClaimed value.
    /// </summary>
    public void AddDailyMissionChestStateUpdate(bool newIsClaimed)
    {
        var index = 43;
        var component = (DailyMissionChestStateUpdateComponent) CreateComponent(index, typeof(DailyMissionChestStateUpdateComponent));
        component.IsClaimed = newIsClaimed;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionChestStateUpdate(bool newIsClaimed)
    {
        var index = 43;
        var component = (DailyMissionChestStateUpdateComponent) CreateComponent(index, typeof(DailyMissionChestStateUpdateComponent));
        component.IsClaimed = newIsClaimed;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionChestStateUpdate()
    {
        RemoveComponent(43);
    }

    public DailyMissionClaimUpdateComponent dailyMissionClaimUpdate
    {
        get { return (DailyMissionClaimUpdateComponent)GetComponent(44); }
    }

    public bool hasDailyMissionClaimUpdate
    {
        get { return HasComponent(44); }
    }

    /// <summary>
    /// Group and IsClaimed are written together, so the component describes one DailyMissionGroup
    /// at a time. Replacing it with another group overwrites the first group; it does not add a
    /// second entry.
    /// </summary>
    public void AddDailyMissionClaimUpdate(DailyMissionGroup newGroup, bool newIsClaimed)
    {
        var index = 44;
        var component = (DailyMissionClaimUpdateComponent) CreateComponent(index, typeof(DailyMissionClaimUpdateComponent));
        component.Group = newGroup;
        component.IsClaimed = newIsClaimed;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionClaimUpdate(DailyMissionGroup newGroup, bool newIsClaimed)
    {
        var index = 44;
        var component = (DailyMissionClaimUpdateComponent) CreateComponent(index, typeof(DailyMissionClaimUpdateComponent));
        component.Group = newGroup;
        component.IsClaimed = newIsClaimed;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionClaimUpdate()
    {
        RemoveComponent(44);
    }

    /// <summary>
    /// The presence of a component at index 45 is the whole value. The component carries no data,
    /// so true means attached and false means absent.
    /// </summary>
    public bool isDailyMissionExchange
    {
        get
        {
            return HasComponent(45);
        }
        set
        {
            // Comparing with the current state first turns repeated assignments into no-ops.
            // Without this check, setting true twice would call AddComponent on an occupied index,
            // and setting false on a bare entity would call RemoveComponent on an empty one, and
            // both calls throw.
            if (value != isDailyMissionExchange)
            {
                var index = 45;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled instance for index 45 when the pool has one. Otherwise it
                    // falls back to the dailyMissionExchangeComponent field instead of calling
                    // CreateComponent.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : dailyMissionExchangeComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    public DailyMissionProgressUpdateComponent dailyMissionProgressUpdate
    {
        get { return (DailyMissionProgressUpdateComponent)GetComponent(46); }
    }

    public bool hasDailyMissionProgressUpdate
    {
        get { return HasComponent(46); }
    }

    /// <summary>
    /// Pairs a DailyMissionGroup with an int progress value. AddDailyMissionProgressUpdate(group,
    /// 3) followed by ReplaceDailyMissionProgressUpdate(group, 4) leaves one component whose
    /// MissionProgress reads 4.
    /// </summary>
    public void AddDailyMissionProgressUpdate(DailyMissionGroup newGroup, int newMissionProgress)
    {
        var index = 46;
        var component = (DailyMissionProgressUpdateComponent) CreateComponent(index, typeof(DailyMissionProgressUpdateComponent));
        component.Group = newGroup;
        component.MissionProgress = newMissionProgress;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionProgressUpdate(DailyMissionGroup newGroup, int newMissionProgress)
    {
        var index = 46;
        var component = (DailyMissionProgressUpdateComponent) CreateComponent(index, typeof(DailyMissionProgressUpdateComponent));
        component.Group = newGroup;
        component.MissionProgress = newMissionProgress;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionProgressUpdate()
    {
        RemoveComponent(46);
    }

    public bool isDailyMissionRefresh
    {
        get
        {
            return HasComponent(47);
        }
        set
        {
            // Because of this guard, switching from true to false and back removes and then
            // re-adds the component, firing a removed event and then an added event. Assigning
            // true when it is already true fires nothing.
            if (value != isDailyMissionRefresh)
            {
                var index = 47;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : dailyMissionRefreshComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    public bool isDailyMissionsAnimateDone
    {
        get
        {
            return HasComponent(48);
        }
        set
        {
            if (value != isDailyMissionsAnimateDone)
            {
                var index = 48;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // The Entitas component pool is a stack, so Pop returns the instance pushed
                    // most recently, such as the one released by the last RemoveComponent(48).
                    var component = componentPool.Count > 0 ? componentPool.Pop() : dailyMissionsAnimateDoneComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    public DailyMissionsBalancingDataComponent dailyMissionsBalancingData { get { return (DailyMissionsBalancingDataComponent)GetComponent(49); } }
    public bool hasDailyMissionsBalancingData { get { return HasComponent(49); } }

    /// <summary>
    /// Replaces nothing inside an existing map. A later ReplaceDailyMissionsBalancingData call
    /// attaches a new component that carries the new dictionary.
    /// </summary>
    public void AddDailyMissionsBalancingData(Dictionary<int, DailyMissionsBalancingData> newMap)
    {
        var index = 49;
        var component = (DailyMissionsBalancingDataComponent)CreateComponent(index, typeof(DailyMissionsBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionsBalancingData(Dictionary<int, DailyMissionsBalancingData> newMap)
    {
        var index = 49;
        var component = (DailyMissionsBalancingDataComponent)CreateComponent(index, typeof(DailyMissionsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionsBalancingData()
    {
        RemoveComponent(49);
    }

    public DailyMissionsCollectionComponent dailyMissionsCollection { get { return (DailyMissionsCollectionComponent)GetComponent(50); } }
    public bool hasDailyMissionsCollection { get { return HasComponent(50); } }

    /// <summary>
    /// Writing the parameter type with its namespace binds it to
    /// Selrolor.MinisRun.DailyMissionsCollection, even where another type with that simple name is
    /// in scope.
    /// </summary>
    public void AddDailyMissionsCollection(Selrolor.MinisRun.DailyMissionsCollection newCollection)
    {
        var index = 50;
        var component = (DailyMissionsCollectionComponent)CreateComponent(index, typeof(DailyMissionsCollectionComponent));
        component.Collection = newCollection;
        AddComponent(index, component);
    }

    public void ReplaceDailyMissionsCollection(Selrolor.MinisRun.DailyMissionsCollection newCollection)
    {
        var index = 50;
        var component = (DailyMissionsCollectionComponent)CreateComponent(index, typeof(DailyMissionsCollectionComponent));
        component.Collection = newCollection;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyMissionsCollection()
    {
        RemoveComponent(50);
    }

    public DateTimeComponent dateTime
    {
        get { return (DateTimeComponent) GetComponent(51); }
    }

    public bool hasDateTime
    {
        get { return HasComponent(51); }
    }

    /// <summary>
    /// Shares the DateTime type with currentRealTime at index 41, but the two are separate
    /// components. Setting one leaves the other unchanged.
    /// </summary>
    public void AddDateTime(DateTime newValue)
    {
        var index = 51;
        var component =
            (DateTimeComponent) CreateComponent(index, typeof(DateTimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDateTime(DateTime newValue)
    {
        var index = 51;
        var component =
            (DateTimeComponent) CreateComponent(index, typeof(DateTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDateTime()
    {
        RemoveComponent(51);
    }

    /// <summary>
    /// The value depends only on whether index 52 holds a component. Setting it to true adds that
    /// component and does nothing else to the entity in this code.
    /// </summary>
    public bool isDestroyed
    {
        get
        {
            return HasComponent(52);
        }
        set
        {
            if (value != isDestroyed)
            {
                var index = 52;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // Same reuse pattern as the other flags: a pooled instance for index 52 if one
                    // is available, otherwise the destroyedComponent field.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : destroyedComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    public DifficultyLevelsSettingsBalancingDataComponent difficultyLevelsSettingsBalancingData
    {
        get { return (DifficultyLevelsSettingsBalancingDataComponent) GetComponent(53); }
    }

    public bool hasDifficultyLevelsSettingsBalancingData
    {
        get { return HasComponent(53); }
    }

    /// <summary>
    /// The dictionary is keyed by DifficultyLevelsEnum. A member missing from it makes the
    /// Dictionary indexer throw KeyNotFoundException, so readers that cannot be sure of every key
    /// should use TryGetValue.
    /// </summary>
    public void AddDifficultyLevelsSettingsBalancingData(Dictionary<DifficultyLevelsEnum, int> newData)
    {
        var index = 53;
        var component = (DifficultyLevelsSettingsBalancingDataComponent)
            CreateComponent(index, typeof(DifficultyLevelsSettingsBalancingDataComponent));
        component.Data = newData;
        AddComponent(index, component);
    }

    public void ReplaceDifficultyLevelsSettingsBalancingData(Dictionary<DifficultyLevelsEnum, int> newData)
    {
        var index = 53;
        var component = (DifficultyLevelsSettingsBalancingDataComponent)
            CreateComponent(index, typeof(DifficultyLevelsSettingsBalancingDataComponent));
        component.Data = newData;
        ReplaceComponent(index, component);
    }

    public void RemoveDifficultyLevelsSettingsBalancingData()
    {
        RemoveComponent(53);
    }

    public DisplayLockLayerActionComponent displayLockLayerAction { get { return (DisplayLockLayerActionComponent)GetComponent(54); } }
    public bool hasDisplayLockLayerAction { get { return HasComponent(54); } }

    /// <summary>
    /// LayerTransparent is stored as given. AddDisplayLockLayerAction(false) still attaches the
    /// component, so hasDisplayLockLayerAction is true whichever value was passed.
    /// </summary>
    public void AddDisplayLockLayerAction(bool newLayerTransparent)
    {
        var index = 54;
        var component = (DisplayLockLayerActionComponent)CreateComponent(index, typeof(DisplayLockLayerActionComponent));
        component.LayerTransparent = newLayerTransparent;
        AddComponent(index, component);
    }

    public void ReplaceDisplayLockLayerAction(bool newLayerTransparent)
    {
        var index = 54;
        var component = (DisplayLockLayerActionComponent)CreateComponent(index, typeof(DisplayLockLayerActionComponent));
        component.LayerTransparent = newLayerTransparent;
        ReplaceComponent(index, component);
    }

    public void RemoveDisplayLockLayerAction()
    {
        RemoveComponent(54);
    }

    public EndlessStagesBalancingDataComponent endlessStagesBalancingData
    {
        get { return (EndlessStagesBalancingDataComponent) GetComponent(55); }
    }

    public bool hasEndlessStagesBalancingData
    {
        get { return HasComponent(55); }
    }

    /// <summary>
    /// The dictionary is keyed by int and has one EndlessStagesBalancingData per key. The method
    /// stores the dictionary without looking at its entries.
    /// </summary>
    public void AddEndlessStagesBalancingData(Dictionary<int, EndlessStagesBalancingData> newMap)
    {
        var index = 55;
        var component =
            (EndlessStagesBalancingDataComponent) CreateComponent(index,
                typeof(EndlessStagesBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    public void ReplaceEndlessStagesBalancingData(Dictionary<int, EndlessStagesBalancingData> newMap)
    {
        var index = 55;
        var component =
            (EndlessStagesBalancingDataComponent) CreateComponent(index,
                typeof(EndlessStagesBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveEndlessStagesBalancingData()
    {
        RemoveComponent(55);
    }

    public bool isEulaClickedEventToBeSent
    {
        get
        {
            return HasComponent(56);
        }
        set
        {
            // Setting false removes index 56 and returns the instance to its pool. The next true
            // assignment pops that same instance back.
            if (value != isEulaClickedEventToBeSent)
            {
                var index = 56;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : eulaClickedEventToBeSentComponent;
                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    public EventAchievementCompleteComponent eventAchievementComplete
    {
        get { return (EventAchievementCompleteComponent) GetComponent(57); }
    }

    public bool hasEventAchievementComplete
    {
        get { return HasComponent(57); }
    }

    /// <summary>
    /// achievementId is a string. Any value, including null, is stored without checks.
    /// </summary>
    public void AddEventAchievementComplete(string newAchievementId)
    {
        var index = 57;
        var component =
            (EventAchievementCompleteComponent) CreateComponent(index, typeof(EventAchievementCompleteComponent));
        component.achievementId = newAchievementId;
        AddComponent(index, component);
    }

    public void ReplaceEventAchievementComplete(string newAchievementId)
    {
        var index = 57;
        var component =
            (EventAchievementCompleteComponent) CreateComponent(index, typeof(EventAchievementCompleteComponent));
        component.achievementId = newAchievementId;
        ReplaceComponent(index, component);
    }

    public void RemoveEventAchievementComplete()
    {
        RemoveComponent(57);
    }

    public EventCustomComponent eventCustom
    {
        get { return (EventCustomComponent) GetComponent(58); }
    }

    public bool hasEventCustom
    {
        get { return HasComponent(58); }
    }

    /// <summary>
    /// Copies ten positional values into the component in declaration order. p3, p4 and res are
    /// nullable doubles, so passing null leaves them without a value instead of 0. The six string
    /// parameters can be swapped at a call site without a compile error.
    /// </summary>
    public void AddEventCustom(string newEid, string newGid, string newP1, string newP2, double? newP3, double? newP4, string newP5, double? newRes, string newJsonData, bool newIsOnDemand)
    {
        var index = 58;
        var component = (EventCustomComponent)CreateComponent(index, typeof(EventCustomComponent));
        component.eid = newEid;
        component.gid = newGid;
        component.p1 = newP1;
        component.p2 = newP2;
        component.p3 = newP3;
        component.p4 = newP4;
        component.p5 = newP5;
        component.res = newRes;
        component.jsonData = newJsonData;
        component.isOnDemand = newIsOnDemand;
        AddComponent(index, component);
    }

    /// <summary>
    /// Must assign the same ten fields as AddEventCustom. A field left out here would keep whatever
    /// a pooled instance last held.
    /// </summary>
    public void ReplaceEventCustom(string newEid, string newGid, string newP1, string newP2, double? newP3, double? newP4, string newP5, double? newRes, string newJsonData, bool newIsOnDemand)
    {
        var index = 58;
        var component = (EventCustomComponent)CreateComponent(index, typeof(EventCustomComponent));
        component.eid = newEid;
        component.gid = newGid;
        component.p1 = newP1;
        component.p2 = newP2;
        component.p3 = newP3;
        component.p4 = newP4;
        component.p5 = newP5;
        component.res = newRes;
        component.jsonData = newJsonData;
        component.isOnDemand = newIsOnDemand;
        ReplaceComponent(index, component);
    }

    public void RemoveEventCustom()
    {
        RemoveComponent(58);
    }

    public EventCustomSendComponent eventCustomSend
    {
        get { return (EventCustomSendComponent) GetComponent(59); }
    }

    public bool hasEventCustomSend
    {
        get { return HasComponent(59); }
    }

    /// <summary>
    /// The single field holds a whole EventCustomComponent, so all ten event values travel inside
    /// the component at index 59 rather than as separate fields.
    /// </summary>
    public void AddEventCustomSend(EventCustomComponent newComponent)
    {
        var index = 59;
        var component = (EventCustomSendComponent) CreateComponent(index, typeof(EventCustomSendComponent));
        component.component = newComponent;
        AddComponent(index, component);
    }

    public void ReplaceEventCustomSend(EventCustomComponent newComponent)
    {
        var index = 59;
        var component = (EventCustomSendComponent) CreateComponent(index, typeof(EventCustomSendComponent));
        component.component = newComponent;
        ReplaceComponent(index, component);
    }

    public void RemoveEventCustomSend()
    {
        RemoveComponent(59);
    }

    public EventEarnVirtualCurrencyComponent eventEarnVirtualCurrency
    {
        get { return (EventEarnVirtualCurrencyComponent) GetComponent(60); }
    }

    public bool hasEventEarnVirtualCurrency
    {
        get { return HasComponent(60); }
    }

    /// <summary>
    /// The parameter order is currencyId, gameplayId, change, balance. For example ("coins", "run",
    /// 50, 350) stores change 50 and balance 350, and nothing here checks that the two numbers
    /// agree.
    /// </summary>
    public void AddEventEarnVirtualCurrency(string newCurrencyId, string newGameplayId, int newCurrencyChange, int newCurrencyBalance)
    {
        var index = 60;
        var component =
            (EventEarnVirtualCurrencyComponent) CreateComponent(index, typeof(EventEarnVirtualCurrencyComponent));
        component.currencyId = newCurrencyId;
        component.gameplayId = newGameplayId;
        component.currencyChange = newCurrencyChange;
        component.currencyBalance = newCurrencyBalance;
        AddComponent(index, component);
    }

    public void ReplaceEventEarnVirtualCurrency(string newCurrencyId, string newGameplayId, int newCurrencyChange, int newCurrencyBalance)
    {
        var index = 60;
        var component =
            (EventEarnVirtualCurrencyComponent) CreateComponent(index, typeof(EventEarnVirtualCurrencyComponent));
        component.currencyId = newCurrencyId;
        component.gameplayId = newGameplayId;
        component.currencyChange = newCurrencyChange;
        component.currencyBalance = newCurrencyBalance;
        ReplaceComponent(index, component);
    }

    public void RemoveEventEarnVirtualCurrency()
    {
        RemoveComponent(60);
    }

    public EventInAppPurchaseComponent eventInAppPurchase
    {
        get { return (EventInAppPurchaseComponent) GetComponent(61); }
    }

    public bool hasEventInAppPurchase
    {
        get { return HasComponent(61); }
    }

    /// <summary>
    /// The product fields are strings and quantity and value are ints. An entity holds one purchase
    /// record at index 61 at a time.
    /// </summary>
    public void AddEventInAppPurchase(string newProductId, string newProductName, string newCurrency,
        int newQuantity, int newValue)
    {
        var index = 61;
        var component =
            (EventInAppPurchaseComponent) CreateComponent(index, typeof(EventInAppPurchaseComponent));
        component.productId = newProductId;
        component.productName = newProductName;
        component.currency = newCurrency;
        component.quantity = newQuantity;
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEventInAppPurchase(string newProductId, string newProductName, string newCurrency,
        int newQuantity, int newValue)
    {
        var index = 61;
        var component =
            (EventInAppPurchaseComponent) CreateComponent(index, typeof(EventInAppPurchaseComponent));
        component.productId = newProductId;
        component.productName = newProductName;
        component.currency = newCurrency;
        component.quantity = newQuantity;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEventInAppPurchase()
    {
        RemoveComponent(61);
    }

    public EventLevelCompleteComponent eventLevelComplete
    {
        get { return (EventLevelCompleteComponent) GetComponent(62); }
    }

    public bool hasEventLevelComplete
    {
        get { return HasComponent(62); }
    }

    /// <summary>
    /// levelId is a string, not an int. This component and eventLevelUp at 63 both have a field
    /// named levelId, but they sit at different indices, so one entity can hold both.
    /// </summary>
    public void AddEventLevelComplete(string newLevelId)
    {
        var index = 62;
        var component =
            (EventLevelCompleteComponent) CreateComponent(index, typeof(EventLevelCompleteComponent));
        component.levelId = newLevelId;
        AddComponent(index, component);
    }

    public void ReplaceEventLevelComplete(string newLevelId)
    {
        var index = 62;
        var component =
            (EventLevelCompleteComponent) CreateComponent(index, typeof(EventLevelCompleteComponent));
        component.levelId = newLevelId;
        ReplaceComponent(index, component);
    }

    public void RemoveEventLevelComplete()
    {
        RemoveComponent(62);
    }

    public EventLevelUpComponent eventLevelUp
    {
        get { return (EventLevelUpComponent) GetComponent(63); }
    }

    public bool hasEventLevelUp
    {
        get { return HasComponent(63); }
    }

    public void AddEventLevelUp(string newLevelId)
    {
        var index = 63;
        var component =
            (EventLevelUpComponent) CreateComponent(index, typeof(EventLevelUpComponent));
        component.levelId = newLevelId;
        AddComponent(index, component);
    }

    public void ReplaceEventLevelUp(string newLevelId)
    {
        var index = 63;
        var component =
            (EventLevelUpComponent) CreateComponent(index, typeof(EventLevelUpComponent));
        component.levelId = newLevelId;
        ReplaceComponent(index, component);
    }

    public void RemoveEventLevelUp()
    {
        RemoveComponent(63);
    }

    public EventSelectContentComponent eventSelectContent
    {
        get { return (EventSelectContentComponent) GetComponent(64); }
    }

    public bool hasEventSelectContent
    {
        get { return HasComponent(64); }
    }

    /// <summary>
    /// contentId is stored as given, and a second Add while index 64 is occupied throws. Use
    /// ReplaceEventSelectContent to change it.
    /// </summary>
    public void AddEventSelectContent(string newContentId)
    {
        var index = 64;
        var component =
            (EventSelectContentComponent) CreateComponent(index, typeof(EventSelectContentComponent));
        component.contentId = newContentId;
        AddComponent(index, component);
    }

    public void ReplaceEventSelectContent(string newContentId)
    {
        var index = 64;
        var component =
            (EventSelectContentComponent) CreateComponent(index, typeof(EventSelectContentComponent));
        component.contentId = newContentId;
        ReplaceComponent(index, component);
    }

    public void RemoveEventSelectContent()
    {
        RemoveComponent(64);
    }

    public EventSpendVirtualCurrencyComponent eventSpendVirtualCurrency
    {
        get { return (EventSpendVirtualCurrencyComponent) GetComponent(65); }
    }

    public bool hasEventSpendVirtualCurrency
    {
        get { return HasComponent(65); }
    }

    /// <summary>
    /// Takes the same four parameters as AddEventEarnVirtualCurrency but stores them at index 65,
    /// so one entity can carry an earn record and a spend record at once. A negative change is not
    /// rejected here.
    /// </summary>
    public void AddEventSpendVirtualCurrency(string newCurrencyId, string newGameplayId, int newCurrencyChange, int newCurrencyBalance)
    {
        var index = 65;
        var component =
            (EventSpendVirtualCurrencyComponent) CreateComponent(index, typeof(EventSpendVirtualCurrencyComponent));
        component.currencyId = newCurrencyId;
        component.gameplayId = newGameplayId;
        component.currencyChange = newCurrencyChange;
        component.currencyBalance = newCurrencyBalance;
        AddComponent(index, component);
    }

    public void ReplaceEventSpendVirtualCurrency(string newCurrencyId, string newGameplayId, int newCurrencyChange, int newCurrencyBalance)
    {
        var index = 65;
        var component =
            (EventSpendVirtualCurrencyComponent) CreateComponent(index, typeof(EventSpendVirtualCurrencyComponent));
        component.currencyId = newCurrencyId;
        component.gameplayId = newGameplayId;
        component.currencyChange = newCurrencyChange;
        component.currencyBalance = newCurrencyBalance;
        ReplaceComponent(index, component);
    }

    public void RemoveEventSpendVirtualCurrency()
    {
        RemoveComponent(65);
    }

    public EventTutorialBeginComponent eventTutorialBegin
    {
        get { return (EventTutorialBeginComponent) GetComponent(66); }
    }

    public bool hasEventTutorialBegin
    {
        get { return HasComponent(66); }
    }

    /// <summary>
    /// stepId at index 66 is independent of the stepId at 67. Beginning a step does not touch any
    /// completion component already on the entity.
    /// </summary>
    public void AddEventTutorialBegin(string newStepId)
    {
        var index = 66;
        var component =
            (EventTutorialBeginComponent) CreateComponent(index, typeof(EventTutorialBeginComponent));
        component.stepId = newStepId;
        AddComponent(index, component);
    }

    public void ReplaceEventTutorialBegin(string newStepId)
    {
        var index = 66;
        var component =
            (EventTutorialBeginComponent) CreateComponent(index, typeof(EventTutorialBeginComponent));
        component.stepId = newStepId;
        ReplaceComponent(index, component);
    }

    public void RemoveEventTutorialBegin()
    {
        RemoveComponent(66);
    }

    public EventTutorialCompleteComponent eventTutorialComplete
    {
        get { return (EventTutorialCompleteComponent) GetComponent(67); }
    }

    public bool hasEventTutorialComplete
    {
        get { return HasComponent(67); }
    }

    /// <summary>
    /// Sits at index 67, next to the begin component at 66. Both take a string stepId, so the same
    /// step can be recorded on one entity as begun and completed at once.
    /// </summary>
    public void AddEventTutorialComplete(string newStepId)
    {
        var index = 67;
        var component =
            (EventTutorialCompleteComponent) CreateComponent(index, typeof(EventTutorialCompleteComponent));
        component.stepId = newStepId;
        AddComponent(index, component);
    }
}
