/*
 * Registers every game-state system in one Entitas feature, whose initialize and execute calls run
 * in the order added here. The order matters for reactive systems. A system added after one that
 * changes a component reacts in the same frame, while one added before it waits for the next
 * frame. Startup and save data setup come first, gameplay and economy systems in the middle, the
 * per-topic save data systems and player-prefs storage after them, and world teardown last.
 */
using Selrolor.MinisRun;

public sealed class StateSystems : Feature
{
	public StateSystems(Contexts contexts) :
		base("Game State Systems")
	{
		// These are added first, so their initialize calls come before every other system's.
		Add(new FirstLaunchCheckSystem(contexts));
		Add(new InitSavedDataSystem(contexts));

		Add(new LogInitSceneSystems(contexts));

		Add(new InitialStartSystem(contexts));

		Add(new ChangeTimeScaleSystem(contexts));

		Add(new TutorialManagerSystems(contexts));

		// RealTimeSystem creates the shared time entity during initialize and updates it each
		// second. Keeping it ahead of RefreshCurrentTimeSystem lets listeners receive the new time
		// in the frame it changes.
		Add(new RealTimeSystem(contexts));
		Add(new RefreshCurrentTimeSystem(contexts));

		Add(new OpenUrlSystem(contexts));

		Add(new PlaySoundEffectSystem(contexts));
		Add(new PlayCharactersSoundsSystem(contexts));
		Add(new PlayLoopSoundEffectSystem(contexts));
		Add(new PlayMusicSystem(contexts));

		Add(new MuteSoundEffectsSystem(contexts));
		Add(new MuteSoundsSourceSystem(contexts));
		Add(new MuteMusicSystem(contexts));
		Add(new StopMusicSystem(contexts));

		Add(new MultitouchEnableSystem(contexts));

		Add(new BuyCharacterOnNewSceneSystem(contexts));
		Add(new TransactionSystems(contexts));

		Add(new SaveDailyMissionsScreenSeenSystem(contexts));

		Add(new FreeChestInitializeSystem(contexts));
		Add(new FreeChestResetSystem(contexts));
		Add(new FreeChestSetInitialTimeSystem(contexts));
		Add(new FreeChestUnlockSystem(contexts));

		Add(new ToggleSoundsSystem(contexts));
		Add(new ToggleMusicSystem(contexts));

		Add(new SaveScoreResultSystem(contexts));

		Add(new SaveEndlessScoreResultSystem(contexts));

		Add(new SaveMissionResultSystem(contexts));
		Add(new UpdateUnlockedLevelSystem(contexts));

		Add(new CharacterUnlockSystem(contexts));

		Add(new CharacterUpgradeSystem(contexts));

		Add(new CompanionUnlockSystem(contexts));

		Add(new CompanionUpgradeSystem(contexts));

		Add(new UpdateMissionChestAvailabilitySystem(contexts));

		Add(new DailyMissionOutgameSystems(contexts));

		Add(new LastSceneSaveDataSystem(contexts));
		Add(new UnlockedLevelSaveDataSystem(contexts));
		Add(new TutorialIngameSaveProgressSystem(contexts));
		Add(new SelectedLevelSaveDataSystem(contexts));
		Add(new HighScoreSaveDataSystem(contexts));
		Add(new EndlessHighScoreSaveDataSystem(contexts));
		Add(new DailyMissionsScreenSeenSaveDataSystem(contexts));
		Add(new MissionResultValueSaveDataSystem(contexts));
		Add(new MissionSaveDataSystem(contexts));
		Add(new StageUnlockedSaveDataSystem(contexts));
		Add(new MissionChestAvailabilitySaveDataSystem(contexts));

		Add(new NewLevelUnlockedSaveDataSystem(contexts));
		Add(new TutorialOutgameSaveDataSystem(contexts));
		Add(new NewCharactersUnlockedSaveDataSystem(contexts));
		Add(new NewCompanionUnlockedSavedDataSystem(contexts));
		Add(new EndlessRunCountSaveDataSystem(contexts));

		Add(new TrophyProgressionAmountSaveDataSystem(contexts));
		Add(new TrophyProgressionLevelSaveDataSystem(contexts));

		// This is a separate system from SpecialOffersSaveSystem, which sits inside
		// SpecialOffersSystems further down.
		Add(new SpecialOffersStateSaveDataSystem(contexts));

		Add(new DifficultyLevelSaveDataSystem(contexts));
		Add(new DifficultyProgressSaveDataSystem(contexts));
		Add(new CharactersUpgradeSaveDataSystem(contexts));
		Add(new CharactersPartsSaveDataSystem(contexts));
		Add(new CharactersUnlockSaveDataSystem(contexts));
		Add(new CharacterFirstSelectedSaveDataSystem(contexts));
		Add(new CharacterSecondSelectedSaveDataSystem(contexts));
		Add(new CompanionUpgradeSaveDataSystem(contexts));
		Add(new CompanionPartsSaveDataSystem(contexts));
		Add(new CompanionsUnlockSaveDataSystem(contexts));
		Add(new CompanionSelectedSaveDataSystem(contexts));
		Add(new MissionChestAvailabilitySaveDataSystem(contexts));

		Add(new RateMeAnsweredSaveDataSystem(contexts));
		Add(new RateMeSaveDataSystem(contexts));

		Add(new AdTrackingSaveDataSystem(contexts));

		Add(new CountryCodeSaveDataSystem(contexts));
		Add(new PaidUserSaveDataSystem(contexts));

		Add(new PushNotificationSaveDataSystem(contexts));

		Add(new TutorialStaminaHitSaveData(contexts));

		Add(new FreeChestSaveDataSystem(contexts));
		Add(new FreeChestInitialSaveDataSystem(contexts));

		Add(new DailyMissionsSaveDataSystem(contexts));

		Add(new ChestPurchaseSaveDataSystem(contexts));
		Add(new ChestPurchaseCountSaveDataSystem(contexts));
		Add(new ChestPurchaseDaySaveDataSystem(contexts));

		// The player-prefs save and load systems follow every per-topic save data system
		// registered above, so they execute after them in each frame.
		Add(new SaveDataToPlayerPrefsSystem(contexts));
		Add(new LoadDataFromPlayerPrefsSystem(contexts));
		// The screen triggers read the loaded run count and tutorial progress when the scene starts.
		Add(new TutorialTriggerScreenSystem(contexts));

		Add(new InitializeLocalUserStateSystem(contexts));
		Add(new UpdateLocalUserStateSystem(contexts));
		Add(new ReplaceLocalUserStateSystem(contexts));

		Add(new PrivacyAndLegalClickedEventSendSystem(contexts));
		Add(new EulaClickedEventSendSystem(contexts));

		Add(new LocalNotificationSystems(contexts));

		Add(new TrophyProgressionSystems(contexts));
		// Because this feature comes after RealTimeSystem, its offer expiry check reacts to each
		// new second in the same frame it is set.
		Add(new SpecialOffersSystems(contexts));

		Add(new GameQuitSystem(contexts));

		// Added last, so its initialize and execute calls follow every other system's.
		Add(new DestroyWorldSystem(contexts));
	}
}
