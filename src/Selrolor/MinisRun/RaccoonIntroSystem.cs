/*
 * Runs the regular raccoon intro, used whenever GameIntroHelper reports that it is not intro time.
 * Initialize puts the player in god mode at the raccoon intro start position, creates a god-mode
 * raccoon at the same spot, tags the player HUDHidden and notifies UI listeners. Once the game has
 * started and the views exist, the first Execute starts a DOTween sequence whose callbacks let the
 * raccoon and then the player run right each frame. The raccoon is destroyed at its finish x. At
 * the player's finish x, the HUD is revealed, god mode is lifted unless the level's tutorial
 * settings keep it, and waving starts.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RaccoonIntroSystem : IInitializeSystem, IExecuteSystem
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;
        private readonly IGroup<GameEntity> listeners;
        private readonly SettingsRacoonAnimSO settingsRaccoonAnimSO;

        /// <summary>
        /// This becomes null once the raccoon reaches its finish x.
        /// </summary>
        private GameEntity raccoonEntity;
        private bool isIntroStarted;
        private bool isRaccoonTime;
        private bool isCharacterTime;
        private bool hasRaccoonStartedRunning;
        
        public RaccoonIntroSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
            listeners = contexts.game.GetGroup(GameMatcher.RaccoonIntrosListener);
            settingsRaccoonAnimSO = SettingsService.GetSetting<SettingsRacoonAnimSO>();
        }

        /// <summary>
        /// Unlike the first-intro variant, there is no intro-time check. Until the async raccoon
        /// view exists the intro waits, and after the raccoon is cleared isIntroStarted keeps it
        /// running.
        /// </summary>
        private bool CanExecute()
        {
            return
                gameContext.worldEntity.isGameStarted &&
                (raccoonEntity == null ? isIntroStarted : raccoonEntity.hasView) &&
                gameContext.playerEntity != null &&
                gameContext.playerEntity.hasView ;
        }

        public void Initialize()
        {
            // The player is updated before the raccoon is created, and both start at
            // RaccoonIntroCharacterCameraOffsetInitial.
            if (GameIntroHelper.IsIntroTime() == false)
            {
                UpdatePlayerEntity();
                CreateRaccoonEntity();
                InformUI();
            }
        }

        private void CreateRaccoonEntity()
        {
            raccoonEntity = gameContext.CreateEntity();
            raccoonEntity.isRaccoon = true;
            raccoonEntity.AddAsset("Characters/Ingame/Raccoon");
            raccoonEntity.isLoadAssetAsync = true;
            raccoonEntity.AddPosition(settingsRaccoonAnimSO.RaccoonIntroCharacterCameraOffsetInitial);
            raccoonEntity.isGodMode = true;
        }

        private void UpdatePlayerEntity()
        {
            gameContext.playerEntity.AddRaccoonIntro(RaccoonIntroStep.HUDHidden);
            gameContext.playerEntity.ReplacePosition(settingsRaccoonAnimSO.RaccoonIntroCharacterCameraOffsetInitial);
            // God mode protects the player during the run-in and is lifted in
            // FinishCharacterRunInStep.
            gameContext.playerEntity.isGodMode = true;
        }
        
        private void InformUI()
        {
            foreach (var e in listeners.GetEntities()) { e.raccoonIntrosListener.listener.OnRaccoonIntro(); }
        }

        private void RunSequence()
        {
            // Callback times are absolute offsets from the first passing Execute. The flags only
            // go true here and are lowered by the finish steps.
            DOTween.Sequence()
                .InsertCallback(settingsRaccoonAnimSO.RaccoonIntroRaccoonRunInDelay, () => {
                    isRaccoonTime = true;
                    PlayRaccoonSound();
                })
                .InsertCallback(settingsRaccoonAnimSO.RaccoonIntroCharacterRunInDelay, () => {
                    isCharacterTime = true;
                });
        }

        public void Execute()
        {
            if (CanExecute())
            {
                if (gameContext.playerEntity == null || !gameContext.playerEntity.hasRaccoonIntro) { return; }

                if (!isIntroStarted)
                {
                    RunSequence();
                    isIntroStarted = true;
                }

                // The raccoon moves first. If it finishes, isRaccoonTime is false, so it is not
                // touched again.
                MoveRaccoonIfNeeded();
                MoveCharacterIfNeeded();
            }
        }

        private void MoveRaccoonIfNeeded()
        {
            if(isRaccoonTime == false) { return; }
            MoveRaccoon();
            if(HasRaccoonReachedFinishPosition()) { FinishRaccoonRunInStep(); }
        }

        private void MoveCharacterIfNeeded()
        {
            if(isCharacterTime == false) { return; }
            MoveCharacter();
            if(HasCharacterReachedFinishPosition()) { FinishCharacterRunInStep(); }
        }

        private void PlayRaccoonSound()
        {
            // The sound is requested through the state context with a sound type instead of a
            // string id.
            stateContext.CreateEntity().AddPlayRaccoonSoundEffect(CharacterSoundType.EnterLevelRun);
        }

        private void MoveRaccoon()
        {
            // Distance per frame is world speed × smoothed frame time × modifier. For example,
            // speed 8, dt 0.02 and modifier 1.25 give 0.2 units.
            var moveAmount = gameContext.worldEntity.world.Speed * Time.smoothDeltaTime * settingsRaccoonAnimSO.RaccoonIntroRaccoonSpeedModifier;
            raccoonEntity.view.gameObject.transform.position += Vector3.right * moveAmount;

            // The Run animator trigger is set only on the raccoon's first moving frame.
            if (!hasRaccoonStartedRunning) {
                raccoonEntity.viewLinkAnimator.Component.SetTrigger("Run");
                hasRaccoonStartedRunning = true;
            }
        }

        private void MoveCharacter()
        {
            var moveAmount = gameContext.worldEntity.world.Speed * Time.smoothDeltaTime;
            gameContext.playerEntity.view.gameObject.transform.position += Vector3.right * moveAmount;
        }

        private bool HasRaccoonReachedFinishPosition()
        {
            return raccoonEntity.view.gameObject.transform.position.x >= settingsRaccoonAnimSO.RaccoonIntroRaccoonCameraOffsetFinal.x;
        }

        private bool HasCharacterReachedFinishPosition()
        {
            return gameContext.playerEntity.view.gameObject.transform.position.x >= SettingsService.SettingsSO.PlayerCameraOffset.x;
        }

        private void FinishRaccoonRunInStep()
        {
            isRaccoonTime = false;
            // Clearing raccoonEntity does not affect CanExecute once the intro has started, so
            // character movement continues if it has not finished.
            raccoonEntity.isDestroyed = true;
            raccoonEntity = null;
        }

        private void FinishCharacterRunInStep()
        {
            isCharacterTime = false;
            var characterPos = gameContext.playerEntity.view.gameObject.transform.position;
            // Only x is snapped to PlayerCameraOffset.x, so any overshoot from the last frame is
            // removed.
            characterPos = new Vector3(SettingsService.SettingsSO.PlayerCameraOffset.x, characterPos.y, characterPos.z);
            gameContext.playerEntity.ReplacePosition(characterPos);
            gameContext.playerEntity.ReplaceRaccoonIntro(RaccoonIntroStep.HUDRevealed);
            InformUI();
            // If the level's tutorial settings request god mode, the player keeps the god mode set
            // in UpdatePlayerEntity.
            if (!gameContext.worldEntity.levelSettings.levelTutorialSettings.GodMode) {
                gameContext.playerEntity.isGodMode = false;
            }
            if (raccoonEntity != null) {
                raccoonEntity.isGodMode = false;
            }
            // Unlike the first-intro variant, waving starts at once with no delay.
            gameContext.playerEntity.isWavingTime = true;
        }
    }
}
