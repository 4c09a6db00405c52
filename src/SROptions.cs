/*
 * Exposes developer actions and editable values for a debug console drawer as public methods and
 * properties of one shared instance, grouped by Category and ordered by Sort attributes. Most
 * members reach game data through Contexts.sharedInstance. They either change an entity in place
 * or create a new entity for other systems to act on. Persistent changes are usually queued as a
 * state entity flagged isSavedData whose name ends in "Send", and UI updates are requested by
 * creating a UI entity flagged isRefreshScreen. A few members instead call managers on the
 * valvaTor entity directly, edit settings objects, or clear prefs and reload the splash scene.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Entitas;
using VALVATOR;
using UnityEngine;
using Net.Agasper;
using Selrolor.MinisRun;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds all options available to be displayed in the Debug Render Console drawer.
/// </summary>
public class SROptions
{
    /// <summary>
    /// Created once when the type is first initialised, and Current returns this same object on
    /// every read.
    /// </summary>
    private static readonly SROptions _current = new SROptions();

    public static SROptions Current
    {
        get { return _current; }
    }

    /// <summary>
    /// AttributeUsage limits it to properties. It holds a minimum and a maximum as doubles, and the
    /// constructor takes min first, then max, which is the reverse of the field declaration order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
    {
        public readonly double Max;
        public readonly double Min;

        public NumberRangeAttribute(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// Holds the step a property's value is meant to change by. The int properties below use 1, 10
    /// and 100.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            Increment = increment;
        }
    }

    /// <summary>
    /// Can mark both properties and methods. Several members share a priority (every banner method
    /// uses 3), so the priority alone does not fully order them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }
    }

    /// <summary>
    /// Carries a label string for a property or method, kept apart from the member's own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            Name = name;
        }
    }

    #region ZBANNERS

    /// <summary>
    /// Acts only when a UI entity exists, a new scene has been flagged as loaded and the valvaTor
    /// entity carries a banner ad manager. Otherwise it returns without doing anything. The manager
    /// receives the Id of the screen that UIExtensions finds as current, converted to a string.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void SwitchBanner()
    {
        if (Contexts.sharedInstance.uI != null && Contexts.sharedInstance.uI.uIEntity != null && Contexts.sharedInstance.uI.uIEntity.isNewSceneLoaded && Contexts.sharedInstance != null  && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            BaseDialog currentOpenedDialog = UIExtensions.FindCurrentScreen(Contexts.sharedInstance.uI);
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .SwitchBanner(currentOpenedDialog.Id.ToString());
        }
    }

    /// <summary>
    /// This and the following banner actions share one guard: with no valvaTor entity or no banner
    /// ad manager component, the call is silently skipped. This one asks the manager to show the
    /// banner.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void ShowBanner()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .ShowBanner();
        }
    }
    
    /// <summary>
    /// Hides the banner through the same manager, under the same guard.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void HideBanner()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .HideBanner();
        }
    }
    
    /// <summary>
    /// Asks the manager to load a banner ad. Because of the guard, nothing happens before the
    /// manager component is attached.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void LoadBanner()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .LoadBannerAd();
        }
    }
    
    /// <summary>
    /// Pauses the banner through the manager, skipped when the manager component is absent.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void PauseBanner()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .PauseBanner();
        }
    }
    
    /// <summary>
    /// Resumes the banner through the manager, under the same guard as PauseBanner.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void ResumeBanner()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .ResumeBanner();
        }
    }

    /// <summary>
    /// Passes true to SetAutohideBannersOnPause. The next method passes false, so the pair switches
    /// the setting on and off.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void SetAutohideBannersOnPause_True()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .SetAutohideBannersOnPause(true);
        }
    }

    [Category("zBanners"), Sort(3)]
    public void SetAutohideBannersOnPause_False()
    {
        if (Contexts.sharedInstance != null && Contexts.sharedInstance.state.valvaTorEntity != null && Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorBannerAdManager)
        {
            Contexts.sharedInstance.state.valvaTorEntity.valvaTorBannerAdManager.Manager
                .SetAutohideBannersOnPause(false);
        }
    }

    /// <summary>
    /// Writes five flags to the log as warnings. Four are read directly from the valvaTor entity,
    /// with no check that it exists.
    /// </summary>
    [Category("zBanners"), Sort(3)]
    public void CanShowBannerPrint()
    {
        StateContext stateContext = Contexts.sharedInstance.state;
        
        Debug.LogWarning("hasBannerCallbacksHandler=" + stateContext.valvaTorEntity.hasBannerCallbacksHandler);
        Debug.LogWarning("isValvaTorReadyToLoadGame=" + stateContext.valvaTorEntity.isValvaTorReadyToLoadGame);
        // This value comes from TutorialHelpers for the EndTutorial outgame level, not from the
        // valvaTor entity.
        Debug.LogWarning("IsTutorialEnd=" + TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.EndTutorial));
        Debug.LogWarning("isValvaTorPaidUser=" + stateContext.valvaTorEntity.isValvaTorPaidUser);
        Debug.LogWarning("isBannerLoaded=" + stateContext.valvaTorEntity.isBannerLoaded);
    }
    #endregion

    #region DAILY MISSIONS - TESTING
    /// <summary>
    /// Simulates a day passing for daily missions. It moves the stored creation time back 24 hours,
    /// tells each matching save-data listener that data was loaded, and then requests a screen
    /// refresh.
    /// </summary>
    [Category("Daily Missions"), Sort(3)]
    public void RefreshDailyMissions()
    {
        var creationTime = Contexts.sharedInstance.state.GetEntitiesWithName("DailyMissionCreationTime")
            .SingleEntity();

        // Example: a creation time of 10:00 becomes 10:00 on the previous day. The shift happens
        // before the listeners run, so their OnDataLoaded sees the earlier time.
        creationTime.dateTime.Value = creationTime.dateTime.Value - TimeSpan.FromDays(1);

        var listeners = Contexts.sharedInstance.uI.GetGroup(UIMatcher.SaveDataLoadedListener);
        
        foreach (var entityListener in listeners.GetEntities())
        {
            // Other listeners in the same group are skipped, so only a DailyMissionsSaveDataSystem
            // reloads.
            if (entityListener.saveDataLoadedListener.listener is DailyMissionsSaveDataSystem)
            {
                entityListener.saveDataLoadedListener.listener.OnDataLoaded();
            }
        }
        
        // Created after the listeners have run, so the refresh follows the reload.
        UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
        uiEntity.isRefreshScreen = true;
    }
    
    /// <summary>
    /// Queues a progress update for mission 0 whose amount equals that mission's own goal, so the
    /// reported progress matches its target. Nothing happens when the DailyMissionData entity has
    /// no collection.
    /// </summary>
    [Category("Daily Missions"), Sort(4)]
    public void FinishFirstMission()
    {
        var dailyMissions = Contexts.sharedInstance.state
            .GetEntitiesWithName("DailyMissionData").SingleEntity();

        if (dailyMissions.dailyMissionsCollection != null)
        {
            StateEntity dailyMissionProgressUpdateEntity = Contexts.sharedInstance.state.CreateEntity();
            // Flagged as saved data and named "DailyMissionDataSend". The progress is applied by
            // whatever handles that request, not here.
            dailyMissionProgressUpdateEntity.isSavedData = true;
            dailyMissionProgressUpdateEntity.AddName("DailyMissionDataSend");
            dailyMissionProgressUpdateEntity.AddDailyMissionProgressUpdate(dailyMissions.dailyMissionsCollection
                .Collection.DailyMissions[0].MissionData.DAILYMISSIONGROUP,
                dailyMissions.dailyMissionsCollection.Collection.DailyMissions[0].MissionData.Dailymissiongoal);
            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isRefreshScreen = true;
        }
    }
    
    /// <summary>
    /// Same as FinishFirstMission, but reads the mission at index 1.
    /// </summary>
    [Category("Daily Missions"), Sort(5)]
    public void FinishSecondMission()
    {
        var dailyMissions = Contexts.sharedInstance.state
            .GetEntitiesWithName("DailyMissionData").SingleEntity();

        if (dailyMissions.dailyMissionsCollection != null)
        {
            StateEntity dailyMissionProgressUpdateEntity = Contexts.sharedInstance.state.CreateEntity();
            dailyMissionProgressUpdateEntity.isSavedData = true;
            dailyMissionProgressUpdateEntity.AddName("DailyMissionDataSend");
            dailyMissionProgressUpdateEntity.AddDailyMissionProgressUpdate(dailyMissions.dailyMissionsCollection
                .Collection.DailyMissions[1].MissionData.DAILYMISSIONGROUP,
                dailyMissions.dailyMissionsCollection.Collection.DailyMissions[1].MissionData.Dailymissiongoal);
            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isRefreshScreen = true;
        }
    }
    
    /// <summary>
    /// Same as FinishFirstMission, but reads the mission at index 2.
    /// </summary>
    [Category("Daily Missions"), Sort(6)]
    public void FinishThirdMission()
    {
        var dailyMissions = Contexts.sharedInstance.state
            .GetEntitiesWithName("DailyMissionData").SingleEntity();

        if (dailyMissions.dailyMissionsCollection != null)
        {
            StateEntity dailyMissionProgressUpdateEntity = Contexts.sharedInstance.state.CreateEntity();
            dailyMissionProgressUpdateEntity.isSavedData = true;
            dailyMissionProgressUpdateEntity.AddName("DailyMissionDataSend");
            dailyMissionProgressUpdateEntity.AddDailyMissionProgressUpdate(dailyMissions.dailyMissionsCollection
                .Collection.DailyMissions[2].MissionData.DAILYMISSIONGROUP,
                dailyMissions.dailyMissionsCollection.Collection.DailyMissions[2].MissionData.Dailymissiongoal);
            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isRefreshScreen = true;
        }
    }
    
    /// <summary>
    /// Queues a chest state update carrying false through the same "DailyMissionDataSend" request,
    /// then refreshes the screen. It is skipped when no mission collection is loaded.
    /// </summary>
    [Category("Daily Missions"), Sort(7)]
    public void ResetChestReward()
    {
        var dailyMissions = Contexts.sharedInstance.state
            .GetEntitiesWithName("DailyMissionData").SingleEntity();

        if (dailyMissions.dailyMissionsCollection != null)
        {
            StateEntity dailyMissionProgressUpdateEntity = Contexts.sharedInstance.state.CreateEntity();
            dailyMissionProgressUpdateEntity.isSavedData = true;
            dailyMissionProgressUpdateEntity.AddName("DailyMissionDataSend");
            dailyMissionProgressUpdateEntity.AddDailyMissionChestStateUpdate(false);
            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isRefreshScreen = true;
        }
    }
    #endregion
    
    #region INGAME HACK OPTIONS

    /// <summary>
    /// Turns on isGodMode for the player entity, and does nothing when there is no player entity.
    /// The flag is never cleared here.
    /// </summary>
    [Category("Ingame"), Sort(1)]
    public void GodMode()
    {
        var gameEntity = Contexts.sharedInstance.game.playerEntity;
        if (gameEntity != null)
        {
            gameEntity.isGodMode = true;
        }
    }

    /// <summary>
    /// Sets isAbilityTriggered on the player, with the same guard for a missing player.
    /// </summary>
    [Category("Ingame"), Sort(1)]
    public void ActivateAbility()
    {
        var gameEntity = Contexts.sharedInstance.game.playerEntity;
        if (gameEntity != null)
        {
            gameEntity.isAbilityTriggered = true;
        }
    }

    /// <summary>
    /// The three win options differ only in the star count they pass to WinLevel.
    /// </summary>
    [Category("Ingame"), Sort(3)]
    public void WinLevelWithOneStar()
    {
        WinLevel(1);
    }

    [Category("Ingame"), Sort(4)]
    public void WinLevelWithTwoStars()
    {
        WinLevel(2);
    }

    [Category("Ingame"), Sort(5)]
    public void WinLevelWithThreeStars()
    {
        WinLevel(3);
    }

    /// <summary>
    /// Replaces the companion's ability timer with 0, and is skipped when there is no companion
    /// entity.
    /// </summary>
    [Category("Ingame"), Sort(6)]
    public void TriggerCompanionAbility()
    {
        var gameEntity = Contexts.sharedInstance.game.companionEntity;
        if (gameEntity != null)
        {
            gameEntity.ReplaceAbilityTimer(0f);
        }
    }

    /// <summary>
    /// Queues a "TutorialIngameSaveProgressSend" saved-data request carrying 20, then pauses the
    /// game and asks the UI to show the end screen.
    /// </summary>
    [Category("Ingame"), Sort(7)]
    public void FinishEndless()
    {
        StateEntity savedData = Contexts.sharedInstance.state.CreateEntity();
        savedData.isSavedData = true;
        savedData.AddName("TutorialIngameSaveProgressSend");
        savedData.AddInteger(20);

        // Time.timeScale is global and stays at 0 until something sets it back, such as
        // ResetProfile.
        Time.timeScale = 0.0f;
        UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
        uiEntity.isUIAction = true;
        uiEntity.isEndScreenShow = true;
    }

    /// <summary>
    /// Copies the stored endless high score into the world entity's score component, so the current
    /// score equals the record. The value is written into the existing component in place, with no
    /// Replace call.
    /// </summary>
    [Category("Ingame"), Sort(8)]
    public void ReachHighScore()
    {
        StateContext state = Contexts.sharedInstance.state;
        GameContext game = Contexts.sharedInstance.game;
        StateEntity highScore = state.GetEntitiesWithName("EndlessHighScore").SingleEntity();
        ScoreComponent score = game.worldEntity.score;
        score.Value = highScore.integer.Amount;
    }

    /// <summary>
    /// Clears the three endless high-score flags on the world entity and sets its score to 0 in
    /// place.
    /// </summary>
    [Category("Ingame"), Sort(9)]
    public void ResetHighScore()
    {
        GameContext state = Contexts.sharedInstance.game;
        GameEntity worldEntity = state.worldEntity;
        worldEntity.isEndlessHighScore = false;
        worldEntity.isEndlessHighScoreShow = false;
        worldEntity.isEndlessHighScoreShowDone = false;
        worldEntity.score.Value = 0;
    }

    /// <summary>
    /// Sets isLowPerformance on the world entity when the game context exists. Nothing here turns
    /// it back off.
    /// </summary>
    [Category("Ingame"), Sort(10)]
    public void TurnLowPerformance()
    {
        var game = Contexts.sharedInstance.game;
        if (game != null)
        {
            game.worldEntity.isLowPerformance = true;
        }
    }

    /// <summary>
    /// A read returns the DifficultyLevel entity's integer. A write does not touch that entity: it
    /// only queues a "DifficultyLevelSend" saved-data request with the clamped value, so a read
    /// right after a write can return the old number.
    /// </summary>
    [Category("Ingame"), Sort(10), Increment(1)]
    public int DifficultyLevel
    {
        get
        {
            var difficultyLevelEntity = Contexts.sharedInstance.state.GetEntitiesWithName("DifficultyLevel")
                .SingleEntity();
            return difficultyLevelEntity.integer.Amount;
        }
        set
        {
            // The upper bound comes from the MaxSkippedStages entry of the difficulty balancing
            // data.
            int maxStagesToSkip =
                Contexts.sharedInstance.state.balancingDataEntity.difficultyLevelsSettingsBalancingData.Data[
                    DifficultyLevelsEnum.MaxSkippedStages];
            // Clamps the value to the range 0 to maxStagesToSkip. With a maximum of 5, 8 becomes
            // 5, 3 stays 3, and -2 passes Min unchanged and is then raised to 0 below.
            int newDifficultyLevel = Mathf.Min(maxStagesToSkip, value);
            if (newDifficultyLevel < 0)
            {
                newDifficultyLevel = 0;
            }

            StateEntity difficultyLevelStateEntity = Contexts.sharedInstance.state.CreateEntity();
            difficultyLevelStateEntity.AddName("DifficultyLevelSend");
            difficultyLevelStateEntity.isSavedData = true;
            difficultyLevelStateEntity.AddInteger(newDifficultyLevel);
        }
    }

    /// <summary>
    /// Forces a win with the given star count. It records the result on the player, sets the
    /// mission counter just past the threshold for that star count, pauses time and opens the
    /// WinScreen dialog. Nothing happens without a player entity.
    /// </summary>
    void WinLevel(int numberOfStars)
    {
        var playerEntity = Contexts.sharedInstance.game.playerEntity;
        if (playerEntity != null)
        {
            playerEntity.ReplaceMissionResult(numberOfStars, 0);
            // The balancing entry is chosen by the WorldIndex stored in the settings asset.
            var missionBalancingData = Contexts.sharedInstance.state.balancingDataEntity.missionBalancingData.Map[
                SettingsService.SettingsSO.WorldIndex];
            // One above the threshold for the requested stars, and any count other than 1 or 2
            // falls through to Star3. Example: a Star2 of 40 gives 41 for a two-star win.
            var starsNeeded = numberOfStars == 1
                ? missionBalancingData.Star1 + 1
                : numberOfStars == 2
                    ? missionBalancingData.Star2 + 1
                    : missionBalancingData.Star3 + 1;
            Contexts.sharedInstance.game.worldEntity.ReplaceMissionCounter(starsNeeded);
            // Overwrites the result set at the top of the method with the computed counter and the
            // star count.
            Contexts.sharedInstance.game.playerEntity.ReplaceMissionResult(starsNeeded, numberOfStars);
            // Time is paused before the dialog opens, and ResetProfile is the option in this class
            // that restores the scale to 1.
            Time.timeScale = 0f;
            Contexts.sharedInstance.uI.OpenDialog<WinScreen>();
        }
    }

    #endregion

    #region INVENTORY

    /// <summary>
    /// Reads and writes the integer on the "Coins" state entity. A missing entity reads as 0 and
    /// makes a write do nothing. A write changes the entity directly and requests a refresh,
    /// without queuing a saved-data request.
    /// </summary>
    [Category("Inventory"), Sort(1), Increment(100)]
    public int Coins
    {
        get
        {
            var coins = Contexts.sharedInstance.state.GetEntitiesWithName("Coins").SingleEntity();
            if (coins != null)
            {
                return coins.integer.Amount;
            }

            return 0;
        }
        set
        {
            var coins = Contexts.sharedInstance.state.GetEntitiesWithName("Coins").SingleEntity();
            if (coins != null)
            {
                coins.ReplaceInteger(value);
                UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
                uiEntity.isRefreshScreen = true;
            }
        }
    }

    /// <summary>
    /// Same pattern as Coins, applied to the "HardCurrency" entity.
    /// </summary>
    [Category("Inventory"), Sort(2), Increment(100)]
    public int HardCurrency
    {
        get
        {
            var hardCurrency = Contexts.sharedInstance.state.GetEntitiesWithName("HardCurrency").SingleEntity();
            if (hardCurrency != null)
            {
                return hardCurrency.integer.Amount;
            }

            return 0;
        }
        set
        {
            var hardCurrency = Contexts.sharedInstance.state.GetEntitiesWithName("HardCurrency").SingleEntity();
            if (hardCurrency != null)
            {
                hardCurrency.ReplaceInteger(value);
                UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
                uiEntity.isRefreshScreen = true;
            }
        }
    }

    /// <summary>
    /// Character part counts are addressed by index 0 to 9 and companion part counts by index 0 to
    /// 3. Each property only passes its fixed index to the helpers further down.
    /// </summary>
    [Category("Inventory"), Sort(3), Increment(10)]
    public int TomParts
    {
        get { return GetCharPartsEntity(0).integer.Amount; }
        set { SetCharPartsValue(0, value); }
    }

    [Category("Inventory"), Sort(4), Increment(10)]
    public int AngelaParts
    {
        get { return GetCharPartsEntity(1).integer.Amount; }
        set { SetCharPartsValue(1, value); }
    }

    [Category("Inventory"), Sort(5), Increment(10)]
    public int HankParts
    {
        get { return GetCharPartsEntity(2).integer.Amount; }
        set { SetCharPartsValue(2, value); }
    }

    [Category("Inventory"), Sort(6), Increment(10)]
    public int BenParts
    {
        get { return GetCharPartsEntity(3).integer.Amount; }
        set { SetCharPartsValue(3, value); }
    }

    [Category("Inventory"), Sort(7), Increment(10)]
    public int GingerParts
    {
        get { return GetCharPartsEntity(4).integer.Amount; }
        set { SetCharPartsValue(4, value); }
    }

    [Category("Inventory"), Sort(8), Increment(10)]
    public int TomPOParts
    {
        get { return GetCharPartsEntity(5).integer.Amount; }
        set { SetCharPartsValue(5, value); }
    }

    [Category("Inventory"), Sort(9), Increment(10)]
    public int BenInvParts
    {
        get { return GetCharPartsEntity(6).integer.Amount; }
        set { SetCharPartsValue(6, value); }
    }

    [Category("Inventory"), Sort(10), Increment(10)]
    public int HawaiiHankParts
    {
        get { return GetCharPartsEntity(7).integer.Amount; }
        set { SetCharPartsValue(7, value); }
    }

    [Category("Inventory"), Sort(11), Increment(10)]
    public int AngelaAgentParts
    {
        get { return GetCharPartsEntity(8).integer.Amount; }
        set { SetCharPartsValue(8, value); }
    }

    [Category("Inventory"), Sort(12), Increment(10)]
    public int GingerFirefighterParts
    {
        get { return GetCharPartsEntity(9).integer.Amount; }
        set { SetCharPartsValue(9, value); }
    }

    /// <summary>
    /// Companion properties go through GetCompPartsEntity and SetCompPartsValue, the companion
    /// counterparts of the character helpers.
    /// </summary>
    [Category("Inventory"), Sort(13), Increment(10)]
    public int UnicornParts
    {
        get { return GetCompPartsEntity(0).integer.Amount; }
        set { SetCompPartsValue(0, value); }
    }

    [Category("Inventory"), Sort(14), Increment(10)]
    public int DragonParts
    {
        get { return GetCompPartsEntity(1).integer.Amount; }
        set { SetCompPartsValue(1, value); }
    }

    [Category("Inventory"), Sort(15), Increment(10)]
    public int HappyFaceParts
    {
        get { return GetCompPartsEntity(2).integer.Amount; }
        set { SetCompPartsValue(2, value); }
    }

    [Category("Inventory"), Sort(16), Increment(10)]
    public int HappyCloudParts
    {
        get { return GetCompPartsEntity(3).integer.Amount; }
        set { SetCompPartsValue(3, value); }
    }

    /// <summary>
    /// Looks up the state entity named "CharPartsData" followed by the index, for example
    /// "CharPartsData3" for index 3.
    /// </summary>
    public StateEntity GetCharPartsEntity(int charId)
    {
        var stateContext = Contexts.sharedInstance.state;
        var charPartsEntity = stateContext.GetEntitiesWithName("CharPartsData" + charId).SingleEntity();
        return charPartsEntity;
    }

    /// <summary>
    /// Sets a character's part count and keeps its unlock flag in step with it. It does nothing
    /// when no parts entity exists for the index.
    /// </summary>
    public void SetCharPartsValue(int charId, int value)
    {
        var charPartsEntity =
            Contexts.sharedInstance.state.GetEntitiesWithName("CharPartsData" + charId)
                .SingleEntity();
        if (charPartsEntity != null)
        {
            var unlockEntity = Contexts.sharedInstance.state.GetEntitiesWithName("CharUnlockData" + charId)
                .SingleEntity();
            // Any positive count unlocks the character and 0 or less locks it: 10 gives true, 0
            // gives false.
            unlockEntity.ReplaceBoolean(value > 0);

            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            // Tells the UI, by index, which character's unlock state changed.
            uiEntity.AddUICharacterUnlocked(charId);

            // The in-memory count changes now, and persisting it is left to the saved-data request
            // built next.
            charPartsEntity.ReplaceInteger(value);

            StateEntity charPartsDataStateEntity = Contexts.sharedInstance.state.CreateEntity();
            charPartsDataStateEntity.isSavedData = true;
            // The label carries the exact entity name, such as "CharPartsData3", so the shared
            // "CharPartsDataSend" request identifies which character the value belongs to.
            charPartsDataStateEntity.AddLabel("CharPartsData" + charId);
            charPartsDataStateEntity.AddName("CharPartsDataSend");
            charPartsDataStateEntity.AddInteger(value);
            UIEntity refreshUiEntity = Contexts.sharedInstance.uI.CreateEntity();
            refreshUiEntity.isRefreshScreen = true;
        }
    }

    /// <summary>
    /// Looks up "CompPartsData" followed by the index, for example "CompPartsData2".
    /// </summary>
    public StateEntity GetCompPartsEntity(int compId)
    {
        var stateContext = Contexts.sharedInstance.state;
        var compPartsEntity = stateContext.GetEntitiesWithName("CompPartsData" + compId).SingleEntity();
        return compPartsEntity;
    }

    /// <summary>
    /// Same steps as SetCharPartsValue, using the companion entity names and
    /// AddUICompanionUnlocked. A positive value unlocks the companion and 0 or less locks it.
    /// </summary>
    public void SetCompPartsValue(int compId, int value)
    {
        var compPartsEntity =
            Contexts.sharedInstance.state.GetEntitiesWithName("CompPartsData" + compId)
                .SingleEntity();
        if (compPartsEntity != null)
        {
            var unlockEntity = Contexts.sharedInstance.state.GetEntitiesWithName("CompUnlockData" + compId)
                .SingleEntity();
            unlockEntity.ReplaceBoolean(value > 0);

            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.AddUICompanionUnlocked(compId);

            compPartsEntity.ReplaceInteger(value);

            StateEntity compPartsDataStateEntity = Contexts.sharedInstance.state.CreateEntity();
            compPartsDataStateEntity.isSavedData = true;
            // Labelled with the per-companion entity name and sent under the shared name
            // "CompPartsDataSend".
            compPartsDataStateEntity.AddLabel("CompPartsData" + compId);
            compPartsDataStateEntity.AddName("CompPartsDataSend");
            compPartsDataStateEntity.AddInteger(value);
            UIEntity refreshUiEntity = Contexts.sharedInstance.uI.CreateEntity();
            refreshUiEntity.isRefreshScreen = true;
        }
    }

    #endregion

    #region LEVEL PREVIEW - PARALLAX LAYERS MOVEMENT SPEED

    /// <summary>
    /// The six parallax properties edit the ParallaxLayersModifier entries of the level preview
    /// settings, with x and y handled separately. Index 0 is the background, 1 the middleground and
    /// 2 the foreground.
    /// </summary>
    [Category("Level Preview - Parallax Layers Modifier"), Sort(1)]
    public float BackgroundX
    {
        get
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            return settings.ParallaxLayersModifier[0].x;
        }
        set
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            // Builds a new Vector2 that keeps the current y, so only x changes.
            settings.ParallaxLayersModifier[0] = new Vector2(value, settings.ParallaxLayersModifier[0].y);
        }
    }

    [Category("Level Preview - Parallax Layers Modifier"), Sort(2)]
    public float BackgroundY
    {
        get
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            return settings.ParallaxLayersModifier[0].y;
        }
        set
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            // Builds a new Vector2 that keeps the current x and replaces y.
            settings.ParallaxLayersModifier[0] = new Vector2(settings.ParallaxLayersModifier[0].x, value);
        }
    }

    [Category("Level Preview - Parallax Layers Modifier"), Sort(3)]
    public float MiddlegroundX
    {
        get
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            return settings.ParallaxLayersModifier[1].x;
        }
        set
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            settings.ParallaxLayersModifier[1] = new Vector2(value, settings.ParallaxLayersModifier[1].y);
        }
    }

    [Category("Level Preview - Parallax Layers Modifier"), Sort(4)]
    public float MiddlegroundY
    {
        get
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            return settings.ParallaxLayersModifier[1].y;
        }
        set
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            settings.ParallaxLayersModifier[1] = new Vector2(settings.ParallaxLayersModifier[1].x, value);
        }
    }

    [Category("Level Preview - Parallax Layers Modifier"), Sort(5)]
    public float ForegroundX
    {
        get
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            return settings.ParallaxLayersModifier[2].x;
        }
        set
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            settings.ParallaxLayersModifier[2] = new Vector2(value, settings.ParallaxLayersModifier[2].y);
        }
    }

    [Category("Level Preview - Parallax Layers Modifier"), Sort(6)]
    public float ForegroundY
    {
        get
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            return settings.ParallaxLayersModifier[2].y;
        }
        set
        {
            SettingsLevelPreviewScreenSO settings = SettingsService.GetSetting<SettingsLevelPreviewScreenSO>();
            settings.ParallaxLayersModifier[2] = new Vector2(settings.ParallaxLayersModifier[2].x, value);
        }
    }
    #endregion

    #region OTHERS

    /// <summary>
    /// The log body is the VALVATOR logger's buffer, or an empty string when there is no logger
    /// component. The request is queued as an VALVATOR call entity.
    /// </summary>
    [Category("VALVATOR"), Sort(1)]
    public void SendLog()
    {
        var stateContext = Contexts.sharedInstance.state;
        var body = string.Empty;
        if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorLogger)
        {
            // The buffer is read once at this point, so anything logged after the call is not
            // included.
            body = stateContext.valvaTorEntity.valvaTorLogger.stringBuilder.ToString();
        }

        // The request is only created here. Sending it is left to whatever handles entities
        // flagged isValvaTorCall.
        var stateEntity = stateContext.CreateEntity();
        stateEntity.isValvaTorCall = true;
        stateEntity.AddValvaTorSendLogs("logs@publisher.example",
            "Talking Tom Candy Run Logs", body, null, 9);
    }

    /// <summary>
    /// Logs an error, then dereferences a null entity, which throws a NullReferenceException that
    /// ends the call at that line.
    /// </summary>
    [Category("VALVATOR"), Sort(2)]
    public void CrashBuild()
    {
        UnityEngine.Debug.LogError("Crash forced");
        
        StateEntity test = null;
        var mng = test.valvaTorManager.Manager.ValvaTorVersion;

        Crash(0);
    }

    /// <summary>
    /// Calls itself with no exit condition, so it stops only when the stack overflows.
    /// </summary>
    private void Crash(int i)
    {
        Crash(i++);
    }
    
    /// <summary>
    /// Opens the valvaTor debug console through the utility manager. Any exception, such as one
    /// from a missing valvaTor entity or manager, is caught and only its message is logged as a
    /// warning.
    /// </summary>
    [Category("VALVATOR"), Sort(2)]
    public void OpenDebugMenu()
    {
        try
        {
            var valvaTorService = Contexts.sharedInstance.state.valvaTorEntity.valvaTorUtilityManager.Manager;
            valvaTorService.ShowDebugConsole();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("[VALVATOR] Open Debug Menu Failure: " + e.Message);
        }
    }

    /// <summary>
    /// Queues a "PaidUserSend" saved-data request carrying true. NotPaidUser sends the same request
    /// carrying false.
    /// </summary>
    [Category("VALVATOR"), Sort(4)]
    public void PaidUser()
    {
        var stateContext = Contexts.sharedInstance.state;
        var stateEntity = stateContext.CreateEntity();
        stateEntity.isSavedData = true;
        stateEntity.AddName("PaidUserSend");
        stateEntity.AddBoolean(true);
    }

    [Category("VALVATOR"), Sort(5)]
    public void NotPaidUser()
    {
        var stateContext = Contexts.sharedInstance.state;
        var stateEntity = stateContext.CreateEntity();
        stateEntity.isSavedData = true;
        stateEntity.AddName("PaidUserSend");
        stateEntity.AddBoolean(false);
    }

    /// <summary>
    /// Calls the push notification manager directly to report a subscription. The next method
    /// reports an unsubscription the same way.
    /// </summary>
    [Category("VALVATOR"), Sort(6)]
    public void PushSubscribedEvent()
    {
        var stateContext = Contexts.sharedInstance.state;
        stateContext.valvaTorEntity.valvaTorPushNotificationManager.manager.SubscribedToPushNotification();
    }

    [Category("VALVATOR"), Sort(7)]
    public void PushUnsubscribedEvent()
    {
        var stateContext = Contexts.sharedInstance.state;
        stateContext.valvaTorEntity.valvaTorPushNotificationManager.manager.UnSubscribedToPushNotification();
    }

    /// <summary>
    /// Fires a test local notification straight through LocalNotification, with no entity involved.
    /// </summary>
    [Category("VALVATOR"), Sort(8)]
    public void SendLocalNotification()
    {
        LocalNotification.SendNotification(1, 1000, "Tom Candy Run", "Test Local Notification",
            new Color32(255, 68, 68, 255), true, true, true, "icon");
    }

    /// <summary>
    /// Opens the RateMePopup dialog through the UI context. Its Sort value of 7 is the same as
    /// PushUnsubscribedEvent's.
    /// </summary>
    [Category("VALVATOR"), Sort(7)]
    public void ShowRateMePopup()
    {
        UIContext uiContext = Contexts.sharedInstance.uI;
        uiContext.OpenDialog<RateMePopup>();
    }

    /// <summary>
    /// Only creates a state entity flagged isQuitGamePopupShow. Showing the popup is left to code
    /// that reacts to that flag.
    /// </summary>
    [Category("OutGame"), Sort(6)]
    public void QuitGame()
    {
        var stateContext = Contexts.sharedInstance.state;
        stateContext.CreateEntity().isQuitGamePopupShow = true;
    }

    /// <summary>
    /// Logs the current language, every available language and the translations of one term, all
    /// through Debug.LogError. Along the way it also loads the "EN" language of the first
    /// localization source.
    /// </summary>
    [Category("OutGame"), Sort(7)]
    public void PrintAvailableLanguages()
    {
        Debug.LogError("currentLanguauge=" + I2.Loc.LocalizationManager.CurrentLanguage);

        List<string> availableLanguages = I2.Loc.LocalizationManager.GetAllLanguages();
        for (int i = 0; i < availableLanguages.Count; i++)
        {
            Debug.LogError("availableLanguages[" + i + "]=" + availableLanguages[i]);
        }

        // Always reads index 0 of LocalizationManager.Sources, so at least one source must be
        // present.
        var languageIndex = I2.Loc.LocalizationManager.Sources[0].GetLanguageIndex("EN");
        I2.Loc.LocalizationManager.Sources[0].LoadLanguage(languageIndex, false);
        I2.Loc.TermData termData =
            I2.Loc.LocalizationManager.GetTermData("character_5_name");
        // One entry per language for the term "character_5_name".
        string[] languagesArray = termData.Languages;

        for (int i = 0; i < languagesArray.Length; i++)
        {
            Debug.LogError("languaugesArray[" + i + "]=" + languagesArray[i]);
        }
    }

    #endregion

    #region PLAYER PROGRESS

    /// <summary>
    /// Resets every character's upgrade level to 1, using the keys of the static balancing map to
    /// find each "CharUpgradeData" entity. One refresh entity is created per character, so ten
    /// characters give ten refresh requests.
    /// </summary>
    [Category("Player Progress"), Sort(1)]
    public void ClearUpgrades()
    {
        var dictionary = Contexts.sharedInstance.state.balancingDataEntity.characterStaticBalancingData.Map;
        foreach (var data in dictionary)
        {
            var key = data.Key;
            string labelToFind = "CharUpgradeData" + key;
            StateContext stateContext = Contexts.sharedInstance.state;
            var upgradeLvlEntity = stateContext.GetEntitiesWithName(labelToFind).SingleEntity();
            // Changes the state entity directly, without queuing a saved-data request.
            upgradeLvlEntity.ReplaceInteger(1);
            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isRefreshScreen = true;
        }
    }

    /// <summary>
    /// Shows the unlocked level one-based while the entity stores it zero-based: a stored 4 reads
    /// as 5, and writing 7 stores 6. With no UnlockedLevel entity the getter returns 1 and the
    /// setter does nothing.
    /// </summary>
    [Category("Player Progress"), Sort(1), Increment(1)]
    public int UnlockedLevel
    {
        get
        {
            StateContext stateContext = Contexts.sharedInstance.state;
            var unlockedLevelEntity = stateContext.GetEntitiesWithName("UnlockedLevel").SingleEntity();
            // The null-conditional turns a missing entity into 0, which gives a result of 1.
            return (unlockedLevelEntity?.integer.Amount ?? 0) + 1;
        }
        set
        {
            StateContext stateContext = Contexts.sharedInstance.state;
            var unlockedLevelEntity = stateContext.GetEntitiesWithName("UnlockedLevel").SingleEntity();
            if (unlockedLevelEntity != null)
            {
                unlockedLevelEntity.ReplaceInteger(value - 1);
                UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
                uiEntity.isRefreshScreen = true;
            }
        }
    }

    [Category("Player Progress"), Sort(2)]
    public void ResetProfile()
    {
        // Deletes every PlayerPrefs key, then resets the Entitas contexts so no in-memory state
        // carries into the reloaded scene.
        PlayerPrefs.DeleteAll();
        Contexts.sharedInstance.Reset();
        // Time.timeScale survives scene loads, so it is set back to 1 here in case a win or
        // end-screen option left it at 0.
        Time.timeScale = 1f;
        // The scene is loaded by name, so "splashScreen" must be in the build's scene list.
        SceneManager.LoadScene("splashScreen");
    }

    #endregion

    #region TIMERS

    /// <summary>
    /// Makes the free chest ready by moving its unlock time earlier by one wait period. It then
    /// queues a "FreeChestDataSend" saved-data request carrying the current real time.
    /// </summary>
    [Category("Timers"), Sort(3)]
    public void ForceFreeChestFinish()
    {
        var freeChest = Contexts.sharedInstance.state.GetEntities(StateMatcher.FreeChest).FirstOrDefault();
        // The wait period comes from the first gatcha balancing entry whose WaitTime is above 0,
        // in the map's enumeration order.
        int waitTime =
            Contexts.sharedInstance.state.balancingDataEntity.gatchaBalancingData.Map
                .FirstOrDefault(x => x.Value.WaitTime > 0).Value.WaitTime;
        // Example: with a wait time of 3600 seconds, an unlock time of 14:00 becomes 13:00. The
        // first argument is replaced with false.
        freeChest.ReplaceFreeChest(false,
            freeChest.freeChest.UnlockTime.AddSeconds(-waitTime));
        StateEntity savedData = Contexts.sharedInstance.state.CreateEntity();
        savedData.isSavedData = true;
        savedData.AddName("FreeChestDataSend");
        savedData.AddDateTime(Contexts.sharedInstance.state.currentRealTime.CurrentTime);
    }

    #endregion
    
    #region TUTORIAL

    /// <summary>
    /// Only clears the hit obstacle tutorial.
    /// </summary>
    [Category("Tutorial"), Sort(1)]
    public void ClearTutorials()
    {
        ClearHitObstacleTutorial();
    }
    
    /// <summary>
    /// Resets the "TutorialStaminaHitData" counter to 0 and queues a matching
    /// "TutorialStaminaHitDataSend" request. If that entity is missing, only the screen refresh
    /// happens.
    /// </summary>
    [Category("Tutorial"), Sort(1)]
    public void ClearHitObstacleTutorial()
    {
        var tutorial = Contexts.sharedInstance.state.GetEntitiesWithName("TutorialStaminaHitData").SingleEntity();
        if (tutorial != null)
        {
            tutorial.ReplaceInteger(0);
            StateEntity savedData = Contexts.sharedInstance.state.CreateEntity();
            savedData.isSavedData = true;
            savedData.AddName("TutorialStaminaHitDataSend");
            savedData.AddInteger(0);
        }

        UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
        uiEntity.isRefreshScreen = true;      
    }
    
    /// <summary>
    /// Turns off every outgame tutorial. Each step of each possible group gets its own disable-step
    /// entity, the tutorial entity is flagged disabled, and every TutorialOutgameLevel value gets a
    /// pass action. Listeners are then told about all of those levels.
    /// </summary>
    [Category("Tutorial"), Sort(1)]
    public void DisableOutgameTutorial()
    {
        var tutoGroups = Contexts.sharedInstance.state.tutorialEntity.tutorialPossibleGroups.StepsGroups;
        foreach (KeyValuePair<string,List<TutorialBaseStep>> stepsValues in tutoGroups)
        {
            var stepList = stepsValues.Value;
            foreach (var tutorialBaseStep in stepList)
            {
                Contexts.sharedInstance.state.CreateEntity().AddTutorialDisableStep(tutorialBaseStep);
            }
        }

        var tutorialEntity = Contexts.sharedInstance.state.tutorialEntity;
        tutorialEntity.isTutorialDisabled = true;

        var passedList = new List<TutorialOutgameLevel>();
        // Enum.GetValues returns every declared value, so each level is both added to the list and
        // given its own pass action entity.
        foreach (var tutorialOutgameLevel in Enum.GetValues(typeof(TutorialOutgameLevel)))
        {
            passedList.Add((TutorialOutgameLevel)tutorialOutgameLevel);
            Contexts.sharedInstance.state.CreateEntity().AddPassLevelAction((TutorialOutgameLevel)tutorialOutgameLevel);
        }
        
        // Runs after the loop, so each listener receives the complete list in one call.
        var listeners = Contexts.sharedInstance.uI.GetGroup(UIMatcher.TutorialLevelPassedAvailability);
        foreach (var entityListener in listeners.GetEntities())
        {
            entityListener.tutorialLevelPassedAvailability.Listener.LevelUnlocked(passedList);
        }
    }
    #endregion

    #region UI MODIFICATION

    /// <summary>
    /// Hides the in-game HUD while keeping it interactive, then deactivates the ability charging
    /// bar's game object. It does nothing unless the UI entity's HUD is an IngameHUD.
    /// </summary>
    [Category("UI Modification"), Sort(1)]
    public void DisableIngameHUD()
    {
        var uiContext = Contexts.sharedInstance.uI;
        if (uiContext != null && uiContext.uIEntity != null && uiContext.uIEntity.hasHUD && uiContext.uIEntity.hUD.hud != null)
        {
            IngameHUD currentHud = uiContext.uIEntity.hUD.hud as IngameHUD;
            if (currentHud != null)
            {
                currentHud.HideButKeepInteractive();
                var gameContext = Contexts.sharedInstance.game;
                // The bar is looked up on the game context by its asset name,
                // "AbilityChargingBar".
                var boosterBars = gameContext.GetEntitiesWithAsset("AbilityChargingBar");
                var boosterBar = boosterBars.SingleEntity();
                // Only a bar that has a view component has a game object to switch off.
                if (boosterBar.hasView)
                {
                    boosterBar.view.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Same approach for a WorldSelectScreen HUD. It also hides the currency and experience bar
    /// with its animation, but only when that dialog exists and is active in the hierarchy.
    /// </summary>
    [Category("UI Modification"), Sort(2)]
    public void DisablePvEScreenHUD()
    {
        var uiContext = Contexts.sharedInstance.uI;
        if (uiContext != null && uiContext.uIEntity != null && uiContext.uIEntity.hasHUD && uiContext.uIEntity.hUD.hud != null)
        {
            WorldSelectScreen currentHud = uiContext.uIEntity.hUD.hud as WorldSelectScreen;
            if (currentHud != null)
            {
                currentHud.HideButKeepInteractive();

                CurrencyAndExperienceScreen currencyAndExperienceScreen =
                    uiContext.GetDialog<CurrencyAndExperienceScreen>();
                if (currencyAndExperienceScreen != null && currencyAndExperienceScreen.gameObject.activeInHierarchy)
                {
                    currencyAndExperienceScreen.HideBarWithAnimation();
                }
            }
        }
    }

    /// <summary>
    /// Same as DisablePvEScreenHUD, but acts only when the current HUD is a HomeScreen.
    /// </summary>
    [Category("UI Modification"), Sort(3)]
    public void DisableHomeScreenHUD()
    {
        var uiContext = Contexts.sharedInstance.uI;
        if (uiContext != null && uiContext.uIEntity != null && uiContext.uIEntity.hasHUD && uiContext.uIEntity.hUD.hud != null)
        {
            HomeScreen currentHud = uiContext.uIEntity.hUD.hud as HomeScreen;
            if (currentHud != null)
            {
                currentHud.HideButKeepInteractive();

                CurrencyAndExperienceScreen currencyAndExperienceScreen =
                    uiContext.GetDialog<CurrencyAndExperienceScreen>();
                if (currencyAndExperienceScreen != null && currencyAndExperienceScreen.gameObject.activeInHierarchy)
                {
                    currencyAndExperienceScreen.HideBarWithAnimation();
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Raised by OnPropertyChanged with this instance and a property name. The setters in this
    /// class do not raise it themselves.
    /// </summary>
    public event SROptionsPropertyChanged PropertyChanged;

    /// <summary>
    /// The null check skips the call when no handler is subscribed.
    /// </summary>
    public void OnPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
            PropertyChanged(this, propertyName);
    }
}
