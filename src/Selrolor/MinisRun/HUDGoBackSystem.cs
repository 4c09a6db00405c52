/*
 * Handles a back press. GoBack input entities are collected, and once a new scene has loaded and a
 * HUD exists, the current screen is closed, navigated away from or paused, depending on its type.
 * TryGoBack first tries scene-level handling in TryGoBackFromHUD and falls back to dialog handling
 * in TryGoBackFromScreen only when that returns false. Navigation is requested by creating
 * entities carrying ChangeScene, isRefreshScreen or isQuitGamePopupShow rather than by switching
 * scenes here.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun {
    public class HUDGoBackSystem : ReactiveSystem<InputEntity> {

        private readonly UIContext uiContext;
        private readonly StateContext stateContext;

        public HUDGoBackSystem(Contexts contexts) : base(contexts.input) {
            uiContext = contexts.uI;
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.GoBack);
        }

        /// <summary>
        /// Input collected while no UI entity has isNewSceneLoaded is dropped from this run and
        /// never reaches Execute, so it is not destroyed here either.
        /// </summary>
        protected override bool Filter(InputEntity entity) {

            return uiContext != null &&  uiContext.uIEntity!=null && uiContext.uIEntity.isNewSceneLoaded;

		}

        protected override void Execute(List<InputEntity> entities) {
            if (uiContext.uIEntity != null && uiContext.uIEntity.hasHUD) {
                BaseDialog currentScreen = uiContext.FindCurrentScreen();


                if (currentScreen != null) {
                    TryGoBack(currentScreen);
                }
            }

            // All GoBack entities are destroyed although only one go-back is performed, so two
            // presses collected in the same run act once.
            for (int i = 0; i < entities.Count; i++) {
                entities[i].Destroy();
            }
        }

        private void TryGoBack(BaseDialog currentScreen) {
            // Returning here still lets Execute destroy the input, so a press on a non-clickable
            // screen is consumed, not deferred.
            if (!currentScreen.IsClickable) return;

            bool goBackFromHUD = TryGoBackFromHUD(currentScreen);
            if (!goBackFromHUD) {
                TryGoBackFromScreen(currentScreen);
            }
        }

        /// <summary>
        /// Returns true only in the four scene-changing branches; the IngameHUD and HomeScreen
        /// branches return false, so TryGoBack still passes those screens on to
        /// TryGoBackFromScreen.
        /// </summary>
        private bool TryGoBackFromHUD(BaseDialog currentScreen) {
            bool goBackFromHUD = false;
            if (currentScreen as WorldSelectScreen != null) {
                var navigateEntity = uiContext.CreateEntity();
                navigateEntity.AddChangeScene("homeScreen", false);
                goBackFromHUD = true;
            } else if (currentScreen as CharSelectScreen != null) {
                
				// Char, companion and level collection screens share this path: LastScene must
				// resolve to exactly one state entity, and a stored ingame value is sent to
				// homeScreen instead.
				string lastScene =  stateContext.GetEntitiesWithName("LastScene").SingleEntity().stringData.Value; ;
                if (lastScene == "ingame") lastScene = "homeScreen";
                var navigateEntity = uiContext.CreateEntity();
                navigateEntity.AddChangeScene(lastScene, false);
                goBackFromHUD = true;
            } else if (currentScreen as CompSelectScreen != null) {
				string lastScene =  stateContext.GetEntitiesWithName("LastScene").SingleEntity().stringData.Value; ;
                if (lastScene == "ingame") lastScene = "homeScreen";
                var navigateEntity = uiContext.CreateEntity();
                navigateEntity.AddChangeScene(lastScene, false);
                goBackFromHUD = true;

            }else if(currentScreen as LevelCollectionScreen!=null){
				string lastScene =  stateContext.GetEntitiesWithName("LastScene").SingleEntity().stringData.Value; ;
                if (lastScene == "ingame") lastScene = "homeScreen";
                var navigateEntity = uiContext.CreateEntity();
                navigateEntity.AddChangeScene(lastScene, false);
                goBackFromHUD = true;
            } else if (currentScreen as IngameHUD != null) {
                // The game context is not held as a field, so it is reached through
                // Contexts.sharedInstance; this branch only pauses, and resuming goes through the
                // PauseScreen branch below.
                var gameContext = Contexts.sharedInstance.game;
                if (!gameContext.worldEntity.isPaused) {
                    gameContext.worldEntity.isPaused = true;
                }
            } else if (currentScreen is HomeScreen) {

                if (MidenoUtil.instance.IsChecking) {
                    return goBackFromHUD;
                }

                // The quit popup is requested only when the Android activity's getBackPress call
                // returns false; a true result creates nothing here.
                if (!Mideno.Common.AndroidManager.Instance.ActivityCall<bool>("getBackPress")) {
                    var stateEntity = stateContext.CreateEntity();
                    stateEntity.isQuitGamePopupShow = true;
                }
            }
            return goBackFromHUD;
        }

        /// <summary>
        /// Screens matching no branch are left as they are, so for them the press has effect only
        /// if TryGoBackFromHUD acted.
        /// </summary>
        private void TryGoBackFromScreen(BaseDialog currentScreen) {
            if (currentScreen as AbilityPopup != null ||
                currentScreen as ConfirmTransactionPopup != null ||
                currentScreen as ExplanationPopup != null ||
                currentScreen as MissionDetailsPopup != null ||
                currentScreen as RelayPlayerScreen != null ||
                currentScreen as RestorePlayerScreen != null ||
                currentScreen as SettingsScreen != null ||
                currentScreen is PrivacyAndLegalPopup ||
                currentScreen is EPrivacyPopup ||
                currentScreen is CountryCodesPopup ||
                currentScreen is GiveUpConfirmationPopup ||
                currentScreen is QuitPopup ||
                currentScreen is LandUnlockedScreen
                ) {
                uiContext.CloseDialog(currentScreen);
            } else if (currentScreen as ShopScreen != null ||
                currentScreen as DailyMissionsScreen != null ||
                currentScreen as LandsPreviewScreen != null ||
                currentScreen is RateMePopup) {
                // After these screens close, a UI entity flagged isRefreshScreen is created so
                // that a refresh is requested.
                uiContext.CloseDialog(currentScreen);
                var setupEntity = uiContext.CreateEntity();
                setupEntity.isRefreshScreen = true;
            } else if (currentScreen as PauseScreen != null) {
                uiContext.CloseDialog(currentScreen);
                // If the HUD is not an IngameHUD the cast yields null and only an error is logged,
                // leaving the pause dialog closed but the game not resumed.
                var hud = uiContext.uIEntity.hUD.hud as IngameHUD;

                if (hud != null) {
                    hud.ResumeGame();
                } else {
                    Debug.LogError("HUD not found");
                }
            } else if (currentScreen is GDPRProvidersSelectionScreen) {
                // Closing the provider selection reopens SettingsScreen, so back from it lands on
                // settings.
                uiContext.CloseDialog(currentScreen);
                uiContext.OpenDialog<SettingsScreen>(true);
            }
        }

    }
}
