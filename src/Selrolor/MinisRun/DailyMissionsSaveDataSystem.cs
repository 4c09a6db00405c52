/*
 * Keeps the three daily missions, their chest flag and their creation time in named,
 * dashboard-synchronized state entries, and rebuilds the in-memory DailyMissionsCollection from
 * them. Initialize creates those entries and registers for the save-data-loaded event.
 * OnDataLoaded then either rolls a fresh set or restores the saved one, depending on whether the
 * saved creation time is older than the last reset. After that, the reactive half consumes
 * SavedData requests named dailyMissionSendKey. It applies the change to the collection held on
 * the dailyMissionKey entity, writes changed slots back as JSON with isToSave set, and destroys
 * the request. Every helper looks entries up by name and relies on a single entity per name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
public class DailyMissionsSaveDataSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ISaveDataLoadedListener
{
    private readonly StateContext stateContext;
    private readonly UIContext uiContext;

    /// <summary>
    /// Index i here matches the slot of DailyMissionGroup cast from i, so the same group value is
    /// used both as the collection array index and to pick the saved entry name.
    /// </summary>
    public static readonly string[] dailyMissionProgress = new[] {
        "DailyMissionFirstMission",
        "DailyMissionSecondMission",
        "DailyMissionThirdMission"
    };

    /// <summary>
    /// Filter accepts only SavedData entities carrying this name, so every daily mission request
    /// arrives under the one key and is told apart by its extra component.
    /// </summary>
    public const string dailyMissionSendKey = "DailyMissionDataSend";
    /// <summary>
    /// Holds the live DailyMissionsCollection that CreateDataEntity replaces and the update helpers
    /// mutate in place; it is not one of the dashboard-synchronized entries created below.
    /// </summary>
    public const string dailyMissionKey = "DailyMissionData";
    public const string dailyMissionCreationTime = "DailyMissionCreationTime";
    private const string dailyMissionChestState = "DailyMissionChestState";
    private const string dailyMissionsInitialized = "DailyMissionsInitialized";

    public DailyMissionsSaveDataSystem(Contexts contexts) : base(contexts.state)
    {
        this.stateContext = contexts.state;
        this.uiContext = contexts.uI;
    }

    public void Initialize()
    {
        stateContext.CreateData(dailyMissionKey, false);
        stateContext.CreateBoolData(dailyMissionChestState, synchronizeInDashboard: true);
        stateContext.CreateBoolData(dailyMissionsInitialized, synchronizeInDashboard: true);
        // A MinValue default is earlier than any reset time, so the first check in OnDataLoaded
        // passes until a real creation time has been saved.
        stateContext.CreateDateTimeData(dailyMissionCreationTime, DateTime.MinValue, synchronizeInDashboard: true);
        stateContext.CreateStringData(dailyMissionProgress[0], string.Empty, synchronizeInDashboard: true);
        stateContext.CreateStringData(dailyMissionProgress[1], string.Empty, synchronizeInDashboard: true);
        stateContext.CreateStringData(dailyMissionProgress[2], string.Empty, synchronizeInDashboard: true);

        // OnDataLoaded is reached through this listener entity, and it reads the entries created
        // above, so they must exist before loading completes.
        uiContext.CreateEntity().AddSaveDataLoadedListener(this);
    }

    /// <summary>
    /// Four outcomes: before the last reset and never initialized, new missions; before the reset
    /// with the chest claimed, new missions; before the reset with the chest unclaimed, the saved
    /// set is kept; within the current period, the saved set is kept. For example, with a creation
    /// time of yesterday afternoon, a reset since then and the chest unclaimed, the old missions
    /// are loaded unchanged.
    /// </summary>
    public void OnDataLoaded()
    {
        DateTime creationTime =
            stateContext.GetEntitiesWithName(dailyMissionCreationTime).SingleEntity().dateTime.Value;

        bool isInitialized =
            stateContext.GetEntitiesWithName(dailyMissionsInitialized).SingleEntity().boolean.Value;

        if (creationTime < DailyMissionsHelper.GetLastResetTime())
        {
            StateEntity dailyMissionChest =
                stateContext.GetEntitiesWithName(dailyMissionChestState).SingleEntity();
            bool isChestClaimed = dailyMissionChest.boolean.Value;

            if (!isInitialized)
            {
                // A player who was never initialized gets new missions whatever the stored chest
                // flag says; the return skips the chest branch below.
                InitializeDailyMissions();
                return;
            }
            
            if (isChestClaimed)
            {
                InitializeDailyMissions();
            }
            else
            {
                LoadDailyMissionsProgress();
            }
        }
        else
        {
            LoadDailyMissionsProgress();
        }
    }

    /// <summary>
    /// Order matters: generation puts the collection on the dailyMissionKey entity,
    /// SaveNewDailyMissions reads it back from there to fill the saved entries, and only then is
    /// the initialized flag set so later loads can take the restore path.
    /// </summary>
    private void InitializeDailyMissions()
    {
        // The creation time comes from the shared real-time entity rather than the system clock.
        DateTime currentTime = Contexts.sharedInstance.state.currentRealTimeEntity.currentRealTime.CurrentTime;
        GenerateNewDailyMissions(currentTime);
        SaveNewDailyMissions();
        SaveDailyMissionCreated(true);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.SavedData);
    }

    /// <summary>
    /// An entity reaches Execute only with this name and at least one of the six request markers.
    /// If it carries several, Execute acts on the first one in its if-chain order only.
    /// </summary>
    protected override bool Filter(StateEntity entity)
    {
        return entity.isSavedData && entity.name.Name == dailyMissionSendKey 
                                  && (entity.hasDailyMissionProgressUpdate 
                                  || entity.hasDailyMissionClaimUpdate 
                                  || entity.hasDailyMissionChestStateUpdate
                                  || entity.hasBoughtDailyMissionExchange
                                  || entity.isDailyMissionRefresh
                                  || entity.isDailyMissionsAnimateDone);
    }

    /// <summary>
    /// Every collected request ends destroyed, whichever branch handled it.
    /// </summary>
    protected override void Execute(List<StateEntity> entities)
    { 
        foreach (StateEntity entity in entities)
        {
            // Update mission progress.
            if (entity.hasDailyMissionProgressUpdate)
            {
                UpdateMissionProgress(entity.dailyMissionProgressUpdate.Group,
                    entity.dailyMissionProgressUpdate.MissionProgress);
            }
            // Update mission claim state.
            else if (entity.hasDailyMissionClaimUpdate)
            {
                UpdateMissionClaimState(entity.dailyMissionClaimUpdate.Group,
                    entity.dailyMissionClaimUpdate.IsClaimed);
            }
            // Update chest claim state.
            else if (entity.hasDailyMissionChestStateUpdate)
            {
                // The chest flag is written before the refresh check, so after a claim the
                // missions are either rerolled or the reset notification is rescheduled.
                UpdateChestState(entity.dailyMissionChestStateUpdate.IsClaimed);
                RefreshDailyMissionIfNeeded();
            }
            // Exchange mission.
            else if (entity.hasBoughtDailyMissionExchange)
            {
                // The slot is zeroed and saved first, then ExchangeMission overwrites it with a
                // newly drawn mission, also at zero progress and unclaimed.
                UpdateMissionProgress(entity.boughtDailyMissionExchange.Id, 0);
                ExchangeMission(entity.boughtDailyMissionExchange.Id);
            }
            // Refresh daily missions from DailyMissionScreen event (refresh button).
            else if (entity.isDailyMissionRefresh)
            {
                RefreshDailyMissionIfNeeded();
                
                // The screen is asked to redraw only when the daily mission screen is the active
                // one.
                if (stateContext.activeScreen.ScreenId == ScreenId.DailyMissionScreen)
                {
                    UIEntity refreshScreenEntity = uiContext.CreateEntity();
                    refreshScreenEntity.isRefreshScreen = true;
                }
            }
            else if (entity.isDailyMissionsAnimateDone)
            {
                // Clears IsAnimate on the in-memory collection only; nothing is written to the
                // saved entries.
                UpdateAnimationState(false);
            }
            
			entity.isDestroyed = true;
        }
    }

    // Generate new daily missions with the given creation time.
    private void GenerateNewDailyMissions(DateTime currentTime)
    {
        // A new set always starts unclaimed, at zero progress and with IsAnimate on.
        DailyMissionsCollection newMissionCollection = new DailyMissionsCollection();
        newMissionCollection.CreationTime = currentTime;
        newMissionCollection.IsChestClaimed = false;
        newMissionCollection.DailyMissions = new DailyMissionData[3];
        newMissionCollection.IsAnimate = true;

        List<DailyMissionsBalancingData> takenMissions = new List<DailyMissionsBalancingData>();
        // Groups 0, 1 and 2 are filled in order; takenMissions carries the earlier picks so no
        // later slot repeats a DAILYMISSIONTYPE already chosen.
        for (int i = 0; i < 3; i++)
        {
            DailyMissionsBalancingData data = TakeNewMission((DailyMissionGroup) i, takenMissions);

            newMissionCollection.DailyMissions[i] = new DailyMissionData()
            {
                IsClaimed = false,
                CurrentProgress = 0,
                MissionData = data
            };
            
            takenMissions.Add(data);
        }

        CreateDataEntity(newMissionCollection);
    }

    // Return balancing data for new mission in defined group.
    private DailyMissionsBalancingData TakeNewMission(DailyMissionGroup group, List<DailyMissionsBalancingData> takenMissions)
    {
        // Candidates are the balancing entries of the requested group whose DAILYMISSIONTYPE is
        // not among earlier picks. For example, if group 1 offers types A and B and slot 0 took A,
        // slot 1 can only get B.
        List<DailyMissionsBalancingData> possibleMissionToUse = GetPossibleMissionsToUse();
        List<DailyMissionsBalancingData> availableMissions = new List<DailyMissionsBalancingData>();

        foreach (DailyMissionsBalancingData mission in possibleMissionToUse)
        {
            if (mission.DAILYMISSIONGROUP.Equals(group)
                && !takenMissions.Exists(m => m.DAILYMISSIONTYPE.Equals(mission.DAILYMISSIONTYPE)))
            {
                availableMissions.Add(mission);
            }
        }

        // The int overload of Random.Range excludes the upper bound, so the draw is uniform over 0
        // to Count-1. With no candidate it returns 0 and the list indexer throws.
        return availableMissions[UnityEngine.Random.Range(0, availableMissions.Count)];
    }

    // Save DailyMissionsCollection via dashboard.
    private void SaveNewDailyMissions()
    {
        // Reads the collection that GenerateNewDailyMissions just placed on the entity, so it must
        // run after generation.
        DailyMissionsCollection missionCollection =
            stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity().dailyMissionsCollection.Collection;

        SaveCreationTime(missionCollection.CreationTime);
        SaveChestState(missionCollection.IsChestClaimed);

        SaveMission(dailyMissionProgress[0], missionCollection.DailyMissions[0]);
        SaveMission(dailyMissionProgress[1], missionCollection.DailyMissions[1]);
        SaveMission(dailyMissionProgress[2], missionCollection.DailyMissions[2]);
    }

    private void SaveDailyMissionCreated(bool isCreated)
    {
        StateEntity data = stateContext.GetEntitiesWithName(dailyMissionsInitialized).SingleEntity();
        data.ReplaceBoolean(isCreated);
        data.isToSave = true;
    }

    private void SaveChestState(bool isChestClaimed)
    {
        StateEntity data = stateContext.GetEntitiesWithName(dailyMissionChestState).SingleEntity();
        data.ReplaceBoolean(isChestClaimed);
        data.isToSave = true;
     }

    private void SaveCreationTime(DateTime creationTime)
    {
        StateEntity data = stateContext.GetEntitiesWithName(dailyMissionCreationTime).SingleEntity();
        data.ReplaceDateTime(creationTime);
        data.isToSave = true;
    }

    /// <summary>
    /// A mission is stored as JsonUtility JSON of DailyMissionData; LoadDailyMissionsProgress
    /// parses the same format back.
    /// </summary>
    private void SaveMission(string missionEntityName, DailyMissionData missionData)
    {
        StateEntity data = stateContext.GetEntitiesWithName(missionEntityName).SingleEntity();
        data.ReplaceStringData(JsonUtility.ToJson(missionData));
        data.isToSave = true;
    }

    // Load daily mission progress from the saved data.
    private void LoadDailyMissionsProgress()
    {
        StateEntity creationDate = stateContext.GetEntitiesWithName(dailyMissionCreationTime).SingleEntity();
        StateEntity chestState = stateContext.GetEntitiesWithName(dailyMissionChestState).SingleEntity();

        // The restored collection leaves IsAnimate at its default, unlike a generated one.
        DailyMissionsCollection newMissionCollection = new DailyMissionsCollection();
        newMissionCollection.CreationTime = creationDate.dateTime.Value;
        newMissionCollection.IsChestClaimed = chestState.boolean.Value;
        newMissionCollection.DailyMissions = new DailyMissionData[3];

        Dictionary<int, DailyMissionsBalancingData> existingMap =
            stateContext.balancingDataEntity.dailyMissionsBalancingData.Map;
        List<DailyMissionGroup> missionIDsToExchange = new List<DailyMissionGroup>();

        for (int i = 0; i < 3; i++)
        {
            StateEntity loadedMissionString = stateContext.GetEntitiesWithName(dailyMissionProgress[i]).SingleEntity();

            // The saved JSON holds the mission with its balancing id; the live balancing entry is
            // then looked up by that id so the mission uses current balancing values.
            DailyMissionData loadedMission = JsonUtility.FromJson<DailyMissionData>(loadedMissionString.stringData.Value);
            int missionDataId = loadedMission.GetMissionDataId();
           
            if (existingMap.ContainsKey(missionDataId))
            {
                loadedMission.MissionData = existingMap[missionDataId];
            }
            else
            {
                // When the saved id is gone from the map, the first entry of the same group serves
                // as a placeholder and the group is queued for exchange. If the group has no entry
                // at all, First throws.
                loadedMission.MissionData = existingMap.First(x => x.Value.DAILYMISSIONGROUP.Equals((DailyMissionGroup) i)).Value;
                
                missionIDsToExchange.Add(loadedMission.MissionData.DAILYMISSIONGROUP);
            }

            newMissionCollection.DailyMissions[i] = loadedMission;
        }

        // The collection must be on the entity before the exchanges below, because ExchangeMission
        // reads and writes it there.
        CreateDataEntity(newMissionCollection);
        
        // Exchange missions per group if they are not present in the balancing data anymore.
        for (int i = 0; i < missionIDsToExchange.Count; i++)
        {
            ExchangeMission(missionIDsToExchange[i]);
        }

        // With the chest already claimed, the pending refresh notification is cancelled and
        // scheduled again for the next reset.
        if (newMissionCollection.IsChestClaimed)
        {
            CancelLocalNotification();
            CreateLocalNotification();
        }
    }

    private void CreateDataEntity(DailyMissionsCollection newCollection)
    {
        StateEntity data = stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity();
        data.ReplaceDailyMissionsCollection(newCollection);
    }

    /// <summary>
    /// Mutates the collection object on the entity in place without replacing the component, then
    /// writes that slot's JSON.
    /// </summary>
    private void UpdateMissionProgress(DailyMissionGroup group, int missionProgress)
    {
        int id = (int)group;

        StateEntity dataEntity = stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity();
        DailyMissionsCollection missionCollection = dataEntity.dailyMissionsCollection.Collection;

        missionCollection.DailyMissions[id].CurrentProgress = missionProgress;
        SaveMission(dailyMissionProgress[id], missionCollection.DailyMissions[id]);
    }

    private void UpdateMissionClaimState(DailyMissionGroup group, bool isClaimed)
    {
        int id = (int) group;

        StateEntity dataEntity = stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity();
        DailyMissionsCollection missionCollection = dataEntity.dailyMissionsCollection.Collection;

        missionCollection.DailyMissions[id].IsClaimed = isClaimed;
        SaveMission(dailyMissionProgress[id], missionCollection.DailyMissions[id]);
    }

    /// <summary>
    /// Keeps the in-memory flag and the saved chest entry in step.
    /// </summary>
    private void UpdateChestState(bool isClaimed)
    {
        StateEntity dataEntity = stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity();
        DailyMissionsCollection missionCollection = dataEntity.dailyMissionsCollection.Collection;

        missionCollection.IsChestClaimed = isClaimed;
        SaveChestState(isClaimed);
    }
    
    private void UpdateAnimationState(bool isAnimated)
    {
        StateEntity dataEntity = stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity();
        DailyMissionsCollection missionCollection = dataEntity.dailyMissionsCollection.Collection;
        missionCollection.IsAnimate = isAnimated;
    }

    /// <summary>
    /// Either rerolls all three missions or, when a refresh is not allowed, cancels and reschedules
    /// the reset notification.
    /// </summary>
    private void RefreshDailyMissionIfNeeded()
    {
        if (IsPossibleToRefreshDailyMissions())
        {
            RefreshDailyMissions();
        }
        else
        {
            CancelLocalNotification();
            CreateLocalNotification();
        }
    }

    // Check if creation time is smaller than reset time.
    private bool IsPossibleToRefreshDailyMissions()
    {
        // Two paths. If the creation time is before the last reset, it always returns true, first
        // resetting TTCR_Util.MoreDailyMissionDateTime to MinValue when it is older than the
        // reset. Otherwise that value drives a sequence. MinValue is set to today minus two days
        // and returns true. A value still before the reset becomes MaxValue and returns true.
        // MaxValue becomes now and returns false. Anything else returns false.
        Debug.LogError($"IsPossibleToRefreshDailyMissions()");
        DateTime creationTime = stateContext.GetEntitiesWithName(dailyMissionCreationTime).SingleEntity().dateTime.Value;
        if (creationTime < DailyMissionsHelper.GetLastResetTime())
        {
            Debug.LogError($"creationTime < DailyMissionsHelper.GetLastResetTime()");
            if (TTCR_Util.MoreDailyMissionDateTime < DailyMissionsHelper.GetLastResetTime())
            {
                TTCR_Util.MoreDailyMissionDateTime = DateTime.MinValue;
            }
            // Equality with MaxValue is tested through ToString, so any value whose text matches
            // DateTime.MaxValue counts as MaxValue.
            if (TTCR_Util.MoreDailyMissionDateTime.ToString().Equals(DateTime.MaxValue.ToString()))
            {
                TTCR_Util.MoreDailyMissionDateTime = DateTime.Today.Subtract(TimeSpan.FromDays(2));
                Debug.LogError($"  TTCR_Util.MoreDailyMissionDateTime = DateTime.Today.Subtract(TimeSpan.FromDays(2));");
            }
            return true;
        }

        // MinValue and older dates satisfy the second test; MaxValue passes only through the
        // string test, since it is never before the reset.
        if (TTCR_Util.MoreDailyMissionDateTime.ToString().Equals(DateTime.MaxValue.ToString())
            || TTCR_Util.MoreDailyMissionDateTime < DailyMissionsHelper.GetLastResetTime())
        {
            if (TTCR_Util.MoreDailyMissionDateTime == DateTime.MinValue)
            {
                TTCR_Util.MoreDailyMissionDateTime = DateTime.Today.Subtract(TimeSpan.FromDays(2));
                return true;
            }

            if (TTCR_Util.MoreDailyMissionDateTime.ToString().Equals(DateTime.MaxValue.ToString()))
            {
                Debug.LogError($"TTCR_Util.MoreDailyMissionDateTime == DateTime.MaxValue");
                TTCR_Util.MoreDailyMissionDateTime = DateTime.Now;
                return false;
            }
                    
            Debug.LogError($" TTCR_Util.MoreDailyMissionDateTime = DateTime.MaxValue;");
            TTCR_Util.MoreDailyMissionDateTime = DateTime.MaxValue;
            return true;
        }

        return false;
    }

    private void RefreshDailyMissions()
    {
        // Each slot is zeroed and then redrawn. The creation time then becomes now and the chest
        // flag is cleared and saved. IsAnimate and IsMissionRefreshed are set on the in-memory
        // collection only.
        DateTime currentTime = Contexts.sharedInstance.state.currentRealTimeEntity.currentRealTime.CurrentTime;
        DailyMissionsCollection missionCollection =
            stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity().dailyMissionsCollection.Collection;

        missionCollection.IsAnimate = true;
        missionCollection.IsMissionRefreshed = true;

        for (int i = 0; i < 3; i++)
        {
            UpdateMissionProgress((DailyMissionGroup) i, 0);
            ExchangeMission((DailyMissionGroup)i);
        }

        SaveCreationTime(currentTime);
        UpdateChestState(false);
    }

    // Choose new mission of defined group and replace it with old one.
    private void ExchangeMission(DailyMissionGroup missionGroup)
    { 
        // Replaces the slot of the given group with a new unclaimed mission at zero progress and
        // saves that slot.
        int id = (int) missionGroup;

        StateEntity dataEntity = stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity();
        DailyMissionsCollection missionCollection = dataEntity.dailyMissionsCollection.Collection;
        
        DailyMissionsBalancingData data = GetMissionToExchange(missionGroup);

        missionCollection.DailyMissions[id] = new DailyMissionData()
        {
            IsClaimed = false,
            CurrentProgress = 0,
            MissionData = data
        };
        
        SaveMission(dailyMissionProgress[id], missionCollection.DailyMissions[id]);
    }

    // Filter possible missions and choose one from them.
    private DailyMissionsBalancingData GetMissionToExchange(DailyMissionGroup group)
    {
        List<DailyMissionsBalancingData> possibleMissions = GetPossibleMissionsToUse();
       
        // Remove all missions that don't match group.
        List<DailyMissionsBalancingData> missionsByGroup = possibleMissions.FindAll(x => x.DAILYMISSIONGROUP == group);
        
        DailyMissionsCollection missionCollection =
            stateContext.GetEntitiesWithName(dailyMissionKey).SingleEntity().dailyMissionsCollection.Collection;
        DailyMissionData[] mState = missionCollection.DailyMissions;

        // Remove all missions that are already present in current missions state.
        foreach (DailyMissionData mission in mState)
        {
            // The slot being replaced is still in mState, so its own type is excluded too and the
            // new pick always differs from the old type. For example, with types A, B and C in the
            // group, A in this slot and B in another, only C remains.
            missionsByGroup.RemoveAll(x => x.DAILYMISSIONTYPE == mission.MissionData.DAILYMISSIONTYPE);
        }

        // If every type of the group is already in use, the list is empty, index 0 is out of range
        // and the indexer throws.
        return missionsByGroup[UnityEngine.Random.Range(0, missionsByGroup.Count)];
    }

    // Return all possible missions that can be used.
    private List<DailyMissionsBalancingData> GetPossibleMissionsToUse()
    {
        // Returns a new list each call, so the FindAll and RemoveAll filtering by callers leaves
        // the balancing map untouched.
        return stateContext.balancingDataEntity.dailyMissionsBalancingData.Map.Values.ToList();
    }

    private void CreateLocalNotification()
    {
        // The delay runs to the next reset, taken as the last reset plus 24 hours, and is passed
        // in milliseconds. For example, with the last reset at 00:00 and now 18:30, 5.5 hours is
        // 19,800 s, giving 19,800,000. No notification is created once that reset is not in the
        // future.
        DateTime currentTime = Contexts.sharedInstance.state.currentRealTime.CurrentTime;
        DateTime lastResetTime = DailyMissionsHelper.GetLastResetTime();
        DateTime nextResetTime = lastResetTime.AddHours(24);

        double totalSecondsToWait = nextResetTime.Subtract(currentTime).TotalSeconds;

        if (totalSecondsToWait > 0)
        {
            StateEntity localNotification = stateContext.CreateEntity();
            localNotification.isLocalNotification = true;
            localNotification.ReplaceLocalNotificationDailyMissionsRefresh((long)(totalSecondsToWait * 1000));
        }
    }

    private void CancelLocalNotification()
    {
        // Creates a new request entity on each call; both callers issue it directly before
        // CreateLocalNotification.
        StateEntity entity = stateContext.CreateEntity();
        entity.ReplaceLocalNotificationCancel(1);
    }
}
}
