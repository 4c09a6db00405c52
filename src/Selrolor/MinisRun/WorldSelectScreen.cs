/*
 * Drives the scrollable world map: it builds chapter backgrounds, level entries and chapter gates
 * from response data, places the player character, companion and raccoon, and animates the walk to
 * a newly unlocked level. Data comes in through SetData, and RefreshUI loads it and sets
 * everything up in order; SetRunning then decides whether the unlock animation runs. LateUpdate
 * runs every frame and either follows the selected entry normally or drives the unlock animation,
 * then culls chapter backgrounds. Button handlers never act directly; each one creates a UI entity
 * carrying a request flag or component. A session entity flag records an interrupted unlock so a
 * later refresh can resume it.
 */
#pragma warning disable 0184, 0219
namespace Selrolor.MinisRun
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class WorldSelectScreen : BaseDialog, ISaveDataLoadedListener
    {
        /// <summary>
        /// Levels per chapter; UpdateCulling divides the scroll position index by the same value,
        /// 15, to get a chapter index.
        /// </summary>
        private const int ENTRIES_IN_CHAPTER = 15;

        [SerializeField]
        private WSScrollView ScrollView = new WSScrollView();

        [SerializeField]
        private WSCharacter    Character = new WSCharacter();
        [SerializeField]
        private WSCompanion    Companion = new WSCompanion();
        [SerializeField]
        private WSRaccoon      Raccoon   = new WSRaccoon();

        [SerializeField]
        private WSLevelEntriesCollection EntriesCollection = new WSLevelEntriesCollection();

        [SerializeField]
        private WSChapterBackgrounds ChapterBackgrounds = new WSChapterBackgrounds();
        [SerializeField]
        private WSChapterGates       ChapterGates       = new WSChapterGates();

        [SerializeField]
        private DailyMissionView DailyMissionButton;

        [SerializeField]
        private CanvasGroup  HUDOverlay;

        [SerializeField]
        private Notification[] notifications;

        private List<WSLevelData> levelDataList = new List<WSLevelData>();
        private List<WSChapterData> chapterDataList = new List<WSChapterData>();

        private List<ChestData> chestDataList = new List<ChestData>();
        /// <summary>
        /// Highest unlocked level, clamped to the last index of levelDataList in
        /// LoadDataFromEntity.
        /// </summary>
        private int unlockedLevelId;
        /// <summary>
        /// Entry the character stands on or walks to; clamped so it never exceeds unlockedLevelId
        /// on load.
        /// </summary>
        private int currentlySelectedId;
        private int totalStarsCollected;
        /// <summary>
        /// True while a walk to a freshly unlocked level is still pending or running; cleared by
        /// FinishCharacterAnimation or when a tutorial halts it in SetRunning.
        /// </summary>
        private bool newLevelUnlockAnimation;
        private bool wasNotifiedAboutMissionUnlocking;
        /// <summary>
        /// Copied on each load from the session flag that NotifyAboutMissionUnlocking sets, so a
        /// refresh in the middle of an unlock resumes it rather than restarting it.
        /// </summary>
        private bool wasUnlockingNewLevelAnimationStoped;
        /// <summary>
        /// Set when a tutorial halts the unlock; currentlySelectedId was then stepped back by one,
        /// so the raccoon and UnlockEntry add 1 to reach the unlocked entry.
        /// </summary>
        private bool stopUnlockingNewLevelAnimation;
        private DailyMissionsCollection dailyMissionsCollection;
        /// <summary>
        /// Holds the single pending popup or direct-play coroutine, so that a newer selection can
        /// stop the older one first.
        /// </summary>
        private Coroutine openPopupCoroutine;

        public WorldSelectScreen()
        {

        }

        public override ScreenId Id => ScreenId.SagaMap;

        private void Start()
        {
            // Registering makes later save loads call OnDataLoaded; the direct call requests the
            // first refresh straight away.
            uiContext.CreateEntity().AddSaveDataLoadedListener(this);
            OnDataLoaded();
        }

        void LateUpdate()
        {
            // smooth animated level unlocking and tutorial animations in sync
            if (stopUnlockingNewLevelAnimation || newLevelUnlockAnimation)
            {
                // checkTutorial is false here, so the raccoon can keep moving during a tutorial.
                // Example: unlocked 7, tutorial stepped selection to 6, so the raccoon targets 6 +
                // 1 = 7.
                if (!wasUnlockingNewLevelAnimationStoped && CanAnimateUnlockingLevel(false))
                {
                    int indexValue = stopUnlockingNewLevelAnimation ? currentlySelectedId + 1 : currentlySelectedId;
                    Raccoon.UpdateRaccoon(EntriesCollection.GetEntries(), indexValue, UnlockEntry);
                }
            }

            // Normal path: the scroll view stays under user control and the character keeps to the
            // selected entry.
            if (!newLevelUnlockAnimation && !wasUnlockingNewLevelAnimationStoped)
            {
                ScrollView.UpdateScrollView();
                Character.UpdateCharacter(EntriesCollection.GetEntries(), currentlySelectedId);
            }
            else
            {
                // Stays 0 while animating is blocked, which holds the camera on the previous
                // entry.
                float animationFactor = 0f;
                if (CanAnimateUnlockingLevel(true))
                {
                    animationFactor = Character.AnimateCharacter(EntriesCollection.GetEntries(), currentlySelectedId);

                    // Any progress means the animation is now really playing, so the halted flags,
                    // both local and in the session, are cleared.
                    if (animationFactor > 0f)
                    {
                        stopUnlockingNewLevelAnimation = false;
                        Contexts.sharedInstance.state.sessionEntity.isWorldSelectUnlockingAnimationStoped = false;
                    }
                }

                // Centers between the previous entry and the target by animation progress.
                // Example: selected 7, factor 0.4 gives 6 + 0.4 = 6.4; Max(0) keeps level 0 from
                // going to -1.
                ScrollView.CenterOnSelectedWorld(Mathf.Max(0, currentlySelectedId - 1) + animationFactor);
                ScrollView.ClampScrollView();
                FinishCharacterAnimation(animationFactor);
            }

            // Runs on both paths so the companion follows the character every frame.
            Companion.SetPosition(Character.GetPosition(), Character.GetRotation());
            UpdateCulling();
        }

        void UpdateCulling()
        {
            if (ChapterBackgrounds == null || ScrollView == null) return;

            var chaptersBg = ChapterBackgrounds.GetEntries();
            // Example: position 37 gives 2.47, so chapter 2 is active and SelectClosestScreen
            // picks 1; position 40 gives 2.67, so chapter 3 is picked. Only those two backgrounds
            // stay enabled.
            float fraction = ScrollView.GetPositionIndex() / 15.0f;
            int indexPosition = (int)fraction;
            int closestScreen = SelectClosestScreen(fraction, indexPosition);

            for (int i = 0; i < chaptersBg.Count; i++)
            {
                var ch = chaptersBg[i];
                // SetActive is called only when the state actually changes.
                if (i == indexPosition || i == closestScreen) { if (!ch.gameObject.activeInHierarchy){ ch.gameObject.SetActive(true); } }
                else { if (ch.gameObject.activeInHierarchy) { ch.gameObject.SetActive(false); } }
            }
        }

        /// <summary>
        /// Picks the neighbouring chapter on the side of the half the position is in. At chapter 0
        /// this can return -1, which matches no background, so only one stays on.
        /// </summary>
        int SelectClosestScreen(float currentPos, int index)
        {
            float diff = currentPos - index;
            if (diff > 0.5f) return index + 1;
            return index - 1;
        }
        /// <summary>
        /// Every handler below does nothing while IsClickable is false, which the unlock and popup
        /// flows use to block input until their coroutines finish.
        /// </summary>
        public void OnSelectPressed()
        {
            if (!IsClickable) return;
            UIEntity entity = uiContext.CreateEntity();
            entity.isWorldSelectScreen = true;
            entity.AddUIPlayMission(currentlySelectedId);
        }

        public void OnCharButton()
        {
            if (!IsClickable)
                return;

            UIEntity entity = uiContext.CreateEntity();
            entity.isWorldSelectScreen = true;
            entity.isUIOpenCharSelection = true;
        }

        public void OnCompButton()
        {
            if (!IsClickable)
                return;

            UIEntity entity = uiContext.CreateEntity();
            entity.isWorldSelectScreen = true;
            entity.isUIOpenCompSelection = true;
        }

        public void OnChestButton()
        {
            if (!IsClickable)
                return;
            
            UIEntity entity = uiContext.CreateEntity();
            entity.isWorldSelectScreen = true;
            entity.AddUIOpenShop(ShopGroupType.Chests);
        }

        public void OnDailyMissionsButton()
        {
            if (!IsClickable)
                return;

            var entity = uiContext.CreateEntity();
            entity.isUIAction = true;
            entity.isUIOpenDailyMissions = true;
        }

        public void OnSoftCurrencyButton()
        {
            if (!IsClickable)
                return;

            UIEntity entity = uiContext.CreateEntity();
            entity.isWorldSelectScreen = true;
            entity.AddUIOpenShop(ShopGroupType.SoftCurrency);
        }

        public void OnHardCurrencyButton()
        {
            if (!IsClickable)
                return;

            UIEntity entity = uiContext.CreateEntity();
            entity.isWorldSelectScreen = true;
            entity.AddUIOpenShop(ShopGroupType.HardCurrency);
        }

        /// <summary>
        /// Registered as the press callback of the level entries in SetupLevelEntries.
        /// </summary>
        private void OnMissionEntry(int entryId)
        {
            if (!IsClickable)
                return;

            OpenMissionDetailsPopup(entryId);
        }

        public void OnNotEnoughStarsButtonPressed()
        {
            if(IsClickable)
            {
                var entity = Contexts.sharedInstance.uI.CreateEntity();
                entity.isUIAction = true;
                entity.AddUIDisplayExplanation(ExplanationType.Chapter);
            }
        }

        /// <summary>
        /// Notifications get the parameters even when they are null; only the full rebuild needs
        /// non-null data. The currency screen is opened either way.
        /// </summary>
        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            foreach (var notification in notifications)
            {
                if (null == notification)
                    continue;

                notification.SetData(parameters);
            }
            if (parameters != null)
            {
                RefreshUI(parameters);
            }

            CurrencyAndExperienceHelper.OpenScreenForWorldSelectScreen(OnSoftCurrencyButton, OnHardCurrencyButton);
        }

        public override RectTransform GetLastFocusElement()
        {
            return transform as RectTransform;
        }

        /// <summary>
        /// Raises a refresh request entity and does not rebuild the map itself.
        /// </summary>
        public void OnDataLoaded()
        {
            UIEntity entity = uiContext.CreateEntity();
            entity.isRefreshScreen = true;
        }

        /// <summary>
        /// Alpha 0 hides the HUD, while blocksRaycasts true keeps the overlay taking pointer input.
        /// </summary>
        public void HideButKeepInteractive()
        {
            HUDOverlay.alpha = 0f;
            HUDOverlay.blocksRaycasts = true;
        }

        #region Unlocking

        /// <summary>
        /// At factor 1 or more, all unlock flags, including the session one, are cleared, scrolling
        /// is re-enabled, and the character snaps to its entry with the camera on the exact index,
        /// not the fractional one.
        /// </summary>
        void FinishCharacterAnimation(float animFactor)
        {
            if (animFactor >= 1f)
            {
                newLevelUnlockAnimation = false;
                Contexts.sharedInstance.state.sessionEntity.isWorldSelectUnlockingAnimationStoped = false;
                wasUnlockingNewLevelAnimationStoped = false;
                ScrollView.SetScrollViewState(true);
                Character.AsignCharToEntry(EntriesCollection.GetEntries(), currentlySelectedId);
                ScrollView.CenterOnSelectedWorld(currentlySelectedId);
                ScrollView.ClampScrollView();
            }
        }

        /// <summary>
        /// Passed to the raccoon as its callback; uses the same +1 index rule as LateUpdate,
        /// refreshes just that entry, then sends the unlock notice at most once.
        /// </summary>
        void UnlockEntry()
        {
            int indexValue = stopUnlockingNewLevelAnimation ? currentlySelectedId + 1 : currentlySelectedId;
            EntriesCollection.UnlockEntry(indexValue);
            EntriesCollection.RefreshEntryState(indexValue, indexValue, indexValue);
            NotifyAboutMissionUnlocking();
        }

        #endregion

        void OpenMissionDetailsPopup(int entryId)
        {
            // Reports the level-entry tutorial step before anything else, even if the entry is
            // already selected.
            Contexts.sharedInstance.state.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.LevelEntry);
            if (entryId != currentlySelectedId)
            {
                // Both the newly pressed entry and the one being left are refreshed with the new
                // selection, so the old one can drop its selected state.
                EntriesCollection.RefreshEntryState(entryId, entryId, unlockedLevelId);
                EntriesCollection.RefreshEntryState(currentlySelectedId, entryId, unlockedLevelId);
                currentlySelectedId = entryId;
                Character.SetTargetPosition(EntriesCollection.GetEntries(), currentlySelectedId);
                ScrollView.SetScrollTarget(currentlySelectedId);
            }

            // Restarting means only the latest selection opens a popup.
            if (openPopupCoroutine != null)
                StopCoroutine(openPopupCoroutine);
            openPopupCoroutine = StartCoroutine(OpenMissionDetailsCoroutine(entryId, true));
        }

        /// <summary>
        /// Waits a frame, then until the character reaches its target, then a configured realtime
        /// delay (not slowed by timeScale). Unlock-driven calls wait an extra delay, and clicking
        /// is enabled again just before the popup is requested.
        /// </summary>
        IEnumerator OpenMissionDetailsCoroutine(int entryId, bool isTriggeredByButton)
        {
            yield return null;
            yield return new WaitUntil(Character.IsReachedTarget);
            var so = SettingsService.GetSetting<SettingsWorldSelectSO>();
            yield return new WaitForSecondsRealtime(so.ConfirmationPopupDelay);

            if (!isTriggeredByButton)
            {
                yield return new WaitForSecondsRealtime(so.ConfirmationPopupAdditionalDelay);
            }

            IsClickable = true;

            UIEntity entity = uiContext.CreateEntity();
            entity.isUIAction = true;
            entity.AddUIDisplayMissionDetails(entryId);
            openPopupCoroutine = null;
        }

        /// <summary>
        /// Same wait as the popup flow, with both delays summed, but it starts the mission at once
        /// instead of showing details.
        /// </summary>
        IEnumerator GoDirectlyToLevelCoroutine(int entryId)
        {
            yield return null;
            yield return new WaitUntil(Character.IsReachedTarget);
            var so = SettingsService.GetSetting<SettingsWorldSelectSO>();
            yield return new WaitForSecondsRealtime(so.ConfirmationPopupDelay + so.ConfirmationPopupAdditionalDelay);

            IsClickable = true;

            UIEntity action = uiContext.CreateEntity();
            action.isWorldSelectScreen = true;
            action.AddUIPlayMission(entryId);
        }

        /// <summary>
        /// Data must load first because every setup step reads the lists. Backgrounds come before
        /// entries and gates because both take ChapterBackgrounds.
        /// </summary>
        void RefreshUI(UIEntity data)
        {
            LoadDataFromEntity(data);
            SetupChapterBackgrounds();
            SetupLevelEntries();
            SetupChapterGates();
            UpdateDailyMissionsButton();

            // extra correction is neded to calc positions correctly,
            // but only in pre-unlocking new mission stage
            int tempIndex = Mathf.Max(0,
                currentlySelectedId +
                (newLevelUnlockAnimation || wasUnlockingNewLevelAnimationStoped ? -1 : 0));

            SetupScrollView(tempIndex);
            // -1 means no companion is selected, and SetupCompanion then creates none.
            SetupCompanion(data.uICompSelectedResponse.IsSelected ? data.uICompSelectedResponse.SelectedCompId : -1);
            if (newLevelUnlockAnimation)
            {
                SetupRaccoon(tempIndex);
            }
            SetupCharacter(tempIndex, data.uICharSelectedResponse.FirstCharId);
            StartCoroutine(SetRunning());
            GoToDailyMissionIfPossible();
        }

        /// <summary>
        /// Skipped during an unlock animation. A returned id of 0 or less means no target, so level
        /// 0 is never opened this way; otherwise input is blocked until the popup coroutine enables
        /// it again.
        /// </summary>
        private void GoToDailyMissionIfPossible()
        {
            if (newLevelUnlockAnimation)
                return;

            int missionId = DailyMissionsHelper.GetNewTargetLevelAndForget();

            if (missionId <= 0)
                return;

            ScrollView.CenterOnSelectedWorld(missionId);
            IsClickable = false;
            OpenMissionDetailsPopup(missionId);
        }

        /// <summary>
        /// Unlock animation is allowed only when the currency screen is absent or not playing
        /// experience animations, the active screen is SagaMap, and, if checkTutorial, no tutorial
        /// is active.
        /// </summary>
        bool CanAnimateUnlockingLevel(bool checkTutorial)
        {
            var ce = uiContext.GetDialog<CurrencyAndExperienceScreen>();
            bool isTutorialPlaying = checkTutorial && TutorialHelpers.IsTutorialActive();
            return (ce == null || !ce.IsPlayingExperienceAnimations) &&
                Contexts.sharedInstance.state.activeScreenEntity.activeScreen.ScreenId.Equals(ScreenId.SagaMap) &&
                !isTutorialPlaying;
        }

        /// <summary>
        /// Waits until the character exists. If a tutorial is active, a pending unlock is cancelled
        /// and the selection steps back one; otherwise the walk starts, and WorldIndex 0 plays the
        /// level directly while other worlds show the details popup.
        /// </summary>
        IEnumerator SetRunning()
        {
            yield return null;
            yield return new WaitUntil(() => Character.IsCharacterReady);
            bool isTutorialPlaying = TutorialHelpers.IsTutorialActive();

            if (newLevelUnlockAnimation)
            {
                newLevelUnlockAnimation = !isTutorialPlaying;
                currentlySelectedId = currentlySelectedId - (isTutorialPlaying ? 1 : 0);
                stopUnlockingNewLevelAnimation = isTutorialPlaying;
                if (!isTutorialPlaying)
                {
                    IsClickable = false;
                    Character.SetTargetPosition(EntriesCollection.GetEntries(), currentlySelectedId);
                if (openPopupCoroutine != null)
                    StopCoroutine(openPopupCoroutine);

                    if (SettingsService.SettingsSO.WorldIndex == 0)
                    {
                        openPopupCoroutine = StartCoroutine(GoDirectlyToLevelCoroutine(unlockedLevelId));
                    }
                    else
                    {
                        openPopupCoroutine = StartCoroutine(OpenMissionDetailsCoroutine(unlockedLevelId, false));
                    }
                }
            }
            else if (wasUnlockingNewLevelAnimationStoped && !isTutorialPlaying)
            {
                IsClickable = false;
                Character.SetTargetPosition(EntriesCollection.GetEntries(), currentlySelectedId);
                openPopupCoroutine = StartCoroutine(OpenMissionDetailsCoroutine(unlockedLevelId, false));
                
            }
        }

        #region Setting up entries
        void LoadDataFromEntity(UIEntity data)
        {            
            levelDataList = data.uIMissionListResponse.LevelDataList;
            chapterDataList = data.uIChapterListResponse.ChapterDataList;
            chestDataList = data.uIChestListResponse.ChestDataList;
            totalStarsCollected = data.uITotalStarsResponse.Amount;

            // Example: unlocked index 20 with 18 levels gives 17, and a last selection of 25 then
            // becomes 17.
            unlockedLevelId = Mathf.Min(data.uIUnlockedMissionResponse.Index, levelDataList.Count - 1);

            currentlySelectedId = Mathf.Min(data.uILastSelectedMissionResponse.Index, unlockedLevelId);

            // The raw index is checked against the list, so an unlock index past the last level
            // starts no animation.
            newLevelUnlockAnimation =
                data.uINewMissionUnlockedResponse.Value &&
                data.uIUnlockedMissionResponse.Index < levelDataList.Count;

            // Reset on every load so each refresh can send one unlock notice.
            wasNotifiedAboutMissionUnlocking = false;

            dailyMissionsCollection = data.uICurrentDailyMissionsResponse.DailyMissionsCollection;

            wasUnlockingNewLevelAnimationStoped = Contexts.sharedInstance.state.sessionEntity.isWorldSelectUnlockingAnimationStoped;
        }

        void NotifyAboutMissionUnlocking()
        {
            // The session flag set here survives a refresh, so LoadDataFromEntity reads the unlock
            // as interrupted and resumes it.
            if (!wasNotifiedAboutMissionUnlocking)
            {
                UIEntity entity = uiContext.CreateEntity();
                entity.isWorldSelectScreen = true;
                entity.isUIUnlockNewMission = true;
                wasNotifiedAboutMissionUnlocking = true;
                Contexts.sharedInstance.state.sessionEntity.isWorldSelectUnlockingAnimationStoped = true;

            }
        }

        void SetupChapterBackgrounds()
        {
            // One background per chapter, all created under the scroll view content.
            ChapterBackgrounds.CreateEntriesIfNeeded(ScrollView.GetViewContent(), chapterDataList.Count);
            ChapterBackgrounds.SetupEntries(chapterDataList);
            ChapterBackgrounds.SetupEntriesPosition(chapterDataList.Count);
        }

        void SetupChapterGates()
        {
            ChapterGates.CreateEntriesIfNeeded(ScrollView.GetViewContent(), chapterDataList.Count);
            ChapterGates.SetupEntries(chapterDataList, ChapterBackgrounds);

            // True when the new level opens a chapter. Example: level 15 in chapter 2 after level
            // 14 in chapter 1. The unlockedLevelId > 0 test keeps index -1 from being read.
            bool unlockingNewChapter = newLevelUnlockAnimation &&
                unlockedLevelId > 0 &&
                levelDataList[unlockedLevelId].Chapter > levelDataList[unlockedLevelId - 1].Chapter;

            ChapterGates.SetupEntriesState(chapterDataList.Count, totalStarsCollected, levelDataList[unlockedLevelId].Chapter,
                unlockingNewChapter, OnNotEnoughStarsButtonPressed);
        }

        void SetupLevelEntries()
        {
            EntriesCollection.SetupEntryPressCallback(OnMissionEntry);
            // Entries are configured before the scroll view receives the collection in SetEntries.
            EntriesCollection.CreateEntriesIfNeeded(ScrollView.GetViewContent(), levelDataList.Count);
            EntriesCollection.SetupEntries(levelDataList, chestDataList, ChapterBackgrounds, unlockedLevelId);
            EntriesCollection.SetupEntriesState(levelDataList.Count, unlockedLevelId, currentlySelectedId, newLevelUnlockAnimation);
            ScrollView.SetEntries(EntriesCollection);
        }

        void SetupScrollView(int characterPosId)
        {
            ScrollView.CenterOnSelectedWorld(characterPosId);
            // Scrolling stays locked while an unlock walk is pending.
            ScrollView.SetScrollViewState(!newLevelUnlockAnimation);
            ScrollView.ClampScrollView();
        }

        void SetupCharacter(int characterPosId, int selectedCharacter)
        {
            // The setup runs in the creation callback, so the character is placed only once it
            // exists; its timer starts only when no interrupted unlock is being resumed.
            Character.CreateCharacter(transform, selectedCharacter, () => {
                Character.InitTimer(!wasUnlockingNewLevelAnimationStoped);
                Character.AsignCharToEntry(EntriesCollection.GetEntries(), characterPosId);
                Companion.SetPosition(Character.GetPosition(), Character.GetRotation());
            });
        }

        void SetupCompanion(int selectedComp)
        {
            if( selectedComp >= 0)
                Companion.CreateCompanion(transform, selectedComp);
        }

        void SetupRaccoon(int characterPosId)
        {
            // Created only for a pending unlock and placed at the same corrected index as the
            // character.
            Raccoon.CreateRaccoon(transform);
            Raccoon.InitTimer();
            Raccoon.AsignRaccoonToEntry(EntriesCollection.GetEntries(), characterPosId);
        }

        void UpdateDailyMissionsButton()
        {
            DailyMissionButton.UpdateView(dailyMissionsCollection);
        }
        #endregion
    }
}
