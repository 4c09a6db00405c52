/*
 * Runs the first-time raccoon intro, which only happens while GameIntroHelper reports intro time.
 * Initialize creates a camera-attached candy store and a raccoon, places both and the player by
 * screen aspect ratio, tags the player with RaccoonIntro HUDHidden, and notifies UI listeners.
 * Once the game has started and the views exist, the first Execute starts a DOTween sequence, and
 * its callbacks raise time flags at fixed offsets. Each later frame moves the raccoon and the
 * player right and fires one-shot jump, look-back and candy-store actions. The raccoon is
 * destroyed at its finish x, and at the player's finish x the HUD is revealed and waving is
 * scheduled.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RaccoonFirstIntroSystem : IInitializeSystem, IExecuteSystem
    {
        private readonly GameContext gameContext;
        private readonly IGroup<GameEntity> listeners;
        private readonly SettingsRacoonAnimSO settingsRaccoonAnimSO;

        /// <summary>
        /// This becomes null after the raccoon finishes its run. CanExecute and
        /// FinishCharacterRunInStep both treat null as "already finished".
        /// </summary>
        private GameEntity raccoonEntity;
        private GameEntity candyStoreEntity;
        
        /// <summary>
        /// These four flags are raised only by the sequence callbacks in RunSequence. isRaccoonTime
        /// and isCharacterTime are lowered again when each run finishes.
        /// </summary>
        private bool isRaccoonTime;
        private bool isCharacterTime;
        private bool isRaccoonLookBackTime;
        private bool isRaccoonSpeedUpTime;
        private bool isIntroStarted;
        /// <summary>
        /// One-shot guards, so each action fires on a single frame only.
        /// </summary>
        private bool hasCandyStorePartsOrderChanged;
        private bool hasRaccoonJumped;
        private bool hasRaccoonLookedBack;
        
        public RaccoonFirstIntroSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            listeners = contexts.game.GetGroup(GameMatcher.RaccoonIntrosListener);
            settingsRaccoonAnimSO = SettingsService.GetSetting<SettingsRacoonAnimSO>();
        }

        /// <summary>
        /// While the raccoon exists, this waits for its asynchronously loaded view. After the
        /// raccoon is cleared, it relies on isIntroStarted. If Initialize skipped creation because
        /// it was not intro time, raccoonEntity is null and isIntroStarted is false, so this never
        /// passes.
        /// </summary>
        private bool CanExecute()
        {
            return
                gameContext.worldEntity.isGameStarted &&
                (raccoonEntity == null ? isIntroStarted : raccoonEntity.hasView) &&
                gameContext.playerEntity != null &&
                gameContext.playerEntity.hasView &&
                GameIntroHelper.IsIntroTime();
        }

        /// <summary>
        /// The entities must exist and the player must carry RaccoonIntro before Execute, because
        /// Execute returns early without that component.
        /// </summary>
        public void Initialize()
        {
            if (GameIntroHelper.IsIntroTime())
            {
                CreateCandyStoreEntity();
                CreateRaccoonEntity();
                UpdatePlayerEntity();
                InformUI();
            }
        }

        private void CreateCandyStoreEntity()
        {
            candyStoreEntity = gameContext.CreateEntity();
            candyStoreEntity.isCandyStore = true;
            candyStoreEntity.isCameraAttached = true;
            // The position is interpolated between the tablet and iPhone X presets by
            // GetPosBasingOnAspectRatio.
            var initialPos = GetPosBasingOnAspectRatio(
                settingsRaccoonAnimSO.RaccoonFirstIntroCandyStoreInitialPos_Tablet, 
                settingsRaccoonAnimSO.RaccoonFirstIntroCandyStoreInitialPos_IPhoneX);
            candyStoreEntity.AddPosition(initialPos);
            candyStoreEntity.AddAsset("LevelElements/CandyStore");
        }

        private void CreateRaccoonEntity()
        {
            raccoonEntity = gameContext.CreateEntity();
            raccoonEntity.isRaccoon = true;
            raccoonEntity.AddAsset("Characters/Ingame/Raccoon");
            // The asset loads asynchronously, so the view can arrive frames later, and CanExecute
            // holds the intro until it does.
            raccoonEntity.isLoadAssetAsync = true;
            var initialPos = GetPosBasingOnAspectRatio(
                settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonInitialPos_Tablet, 
                settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonInitialPos_IPhoneX);
            raccoonEntity.AddPosition(initialPos);
            raccoonEntity.isGodMode = true;
        }

        private void UpdatePlayerEntity()
        {
            // HUDHidden is kept until FinishCharacterRunInStep replaces it with HUDRevealed and
            // notifies listeners again.
            gameContext.playerEntity.AddRaccoonIntro(RaccoonIntroStep.HUDHidden);
            var initialPos = GetPosBasingOnAspectRatio(
                settingsRaccoonAnimSO.RaccoonFirstIntroCharacterInitialPos_Tablet,
                settingsRaccoonAnimSO.RaccoonFirstIntroCharacterInitialPos_IPhoneX);
            gameContext.playerEntity.ReplacePosition(initialPos);
        }
        
        /// <summary>
        /// Maps the aspect ratio linearly from 4:3 (t = 0) to 812:375 (t = 1). For 16:9, t = (1.778
        /// - 1.333) / (2.165 - 1.333) ≈ 0.534. Vector2.Lerp clamps t to 0..1, so narrower screens
        /// get the tablet preset and wider ones the iPhone X preset.
        /// </summary>
        private Vector2 GetPosBasingOnAspectRatio(Vector2 tabletPos, Vector2 iPhoneXPos)
        {
            var tablet = 4f / 3f;
            var iPhoneX = 812f / 375f;
            var currentAspectRatio = (float)Screen.width / (float)Screen.height;
            var lerp = (currentAspectRatio - tablet) / (iPhoneX - tablet);
            return Vector2.Lerp(tabletPos, iPhoneXPos, lerp);
        }

        private void InformUI()
        {
            foreach (var e in listeners.GetEntities()) { e.raccoonIntrosListener.listener.OnRaccoonIntro(); }
        }

        /// <summary>
        /// InsertCallback uses absolute times from the sequence start, so each delay is measured
        /// from the first Execute and not from the previous callback.
        /// </summary>
        private void RunSequence()
        {
            var sequence = DOTween.Sequence()
                .InsertCallback(settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonRunInDelay, () =>
                    {
                        isRaccoonTime = true;
                        PlayRacconSound();
                    }
                )
                .InsertCallback(settingsRaccoonAnimSO.RaccoonFirstIntroCharacterRunInDelay, () => {
                    isCharacterTime = true;
                })
                .InsertCallback(settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonLookBackDelay, () => {
                    isRaccoonLookBackTime = true;
                })
                .InsertCallback(settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonSpeedUpDelay, () => {
                    isRaccoonSpeedUpTime = true;
                });
        }

        public void Execute()
        {
            if (CanExecute())
            {
                // The player keeps RaccoonIntro after the intro, because it is replaced and never
                // removed, so this check stays true once Initialize has run.
                if (gameContext.playerEntity == null || !gameContext.playerEntity.hasRaccoonIntro) { return; }

                // This happens only on the first passing frame: the timeline starts and the player
                // switches to angry run until its run-in finishes.
                if (!isIntroStarted)
                {
                    RunSequence();
                    gameContext.playerEntity.isAngryRun = true;
                    isIntroStarted = true;
                }
                
                // Order matters: if MoveRaccoonIfNeeded finishes the raccoon, isRaccoonTime is
                // already false, so the jump and look-back calls return before touching the nulled
                // raccoonEntity.
                MoveRaccoonIfNeeded();
                MakeRaccoonJumpIfNeeded();
                MoveCharacterIfNeeded();
                MakeRaccoonLookBackIfNeeded();
                ChangeOrderOfCandyStorePartsIfNeeded();
            }
        }

        private void MoveRaccoonIfNeeded()
        {
            if(isRaccoonTime == false) { return; }
            MoveRaccoon();
            if(HasRaccoonReachedFinishPosition()) { FinishRaccoonRunInStep(); }
        }

        private void MakeRaccoonJumpIfNeeded()
        {
            // This fires on the first frame of raccoon time. It needs the raccoon's Rigidbody2D
            // and Animator view links, and applies an upward force of 900 in one call.
            if(isRaccoonTime == false || hasRaccoonJumped) { return; }
            
            raccoonEntity.viewLinkRigidbody2D.Component.AddForce(new Vector2(0, 900));
            raccoonEntity.viewLinkAnimator.Component.SetTrigger("Jump");
            hasRaccoonJumped = true;
        }

        private void MakeRaccoonLookBackIfNeeded()
        {
            // The look-back needs raccoon time still active. If its delay falls after the raccoon
            // has reached its finish, the look-back never plays.
            if(isRaccoonTime == false || hasRaccoonLookedBack || isRaccoonLookBackTime == false) { return; }
            raccoonEntity.viewLinkAnimator.Component.SetTrigger("LookBack");
            hasRaccoonLookedBack = true;
        }

        private void MoveCharacterIfNeeded()
        {
            if(isCharacterTime == false) { return; }
            MoveCharacter();
            if(HasCharacterReachedFinishPosition()) { FinishCharacterRunInStep(); }
        }

        private void ChangeOrderOfCandyStorePartsIfNeeded()
        {
            // This fires once, on the first frame of character time.
            if(isCharacterTime == false || hasCandyStorePartsOrderChanged) { return; }
            candyStoreEntity.view.gameObject.GetComponent<CandyStoreBehaviour>().SetOrderOfParts(new[] { true, false, false });
            hasCandyStorePartsOrderChanged = true;
        }

        private void PlayRacconSound()
        {
            Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect("racoon_run_begin");
        }

        private void MoveRaccoon()
        {
            var speedModifier = isRaccoonSpeedUpTime ? settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonSpeedModifierFast : settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonSpeedModifierSlow;
            // The distance is world speed × smoothed frame time × modifier. For example, speed 10,
            // dt 0.016 and modifier 1.5 give 0.24 units this frame.
            var moveAmount = gameContext.worldEntity.world.Speed * Time.smoothDeltaTime * speedModifier;
            // The view transform is moved directly and the Position component is not updated.
            raccoonEntity.view.gameObject.transform.position += Vector3.right * moveAmount;
        }

        private void MoveCharacter()
        {
            var moveAmount = gameContext.worldEntity.world.Speed * Time.smoothDeltaTime;
            // The player moves at world speed with no modifier.
            gameContext.playerEntity.view.gameObject.transform.position += Vector3.right * moveAmount;
        }

        private bool HasRaccoonReachedFinishPosition()
        {
            // After this, raccoonEntity is null and CanExecute relies on the started intro, so the
            // character keeps moving until it finishes.
            return raccoonEntity.view.gameObject.transform.position.x >= settingsRaccoonAnimSO.RaccoonFirstIntroRaccoonCameraOffsetFinal.x;
        }

        private bool HasCharacterReachedFinishPosition()
        {
            // The finish line is the global PlayerCameraOffset.x and not a raccoon-settings value.
            return gameContext.playerEntity.view.gameObject.transform.position.x >= SettingsService.SettingsSO.PlayerCameraOffset.x;
        }

        private void FinishRaccoonRunInStep()
        {
            // The flag is lowered before nulling, so later calls in the same Execute skip the
            // raccoon.
            isRaccoonTime = false;
            raccoonEntity.isDestroyed = true;
            raccoonEntity = null;
        }
        

        private void FinishCharacterRunInStep()
        {
            isCharacterTime = false;
            var characterPos = gameContext.playerEntity.view.gameObject.transform.position;
            // Only x is snapped to the offset to remove overshoot, for example 5.13 becomes 5 for
            // an offset of 5. The current y and z are kept.
            characterPos = new Vector3(SettingsService.SettingsSO.PlayerCameraOffset.x, characterPos.y, characterPos.z);
            gameContext.playerEntity.ReplacePosition(characterPos);
            // The step is changed before InformUI so listeners are notified after HUDRevealed is
            // set.
            gameContext.playerEntity.ReplaceRaccoonIntro(RaccoonIntroStep.HUDRevealed);
            gameContext.playerEntity.isAngryRun = false;
            InformUI();
            // If the raccoon has already finished, raccoonEntity is null and this is skipped.
            if (raccoonEntity != null) {
                raccoonEntity.isGodMode = false;
            }
            // The wave starts 1.5 seconds later through a DOTween delayed call, independent of
            // this system's Execute.
            DOVirtual.DelayedCall(1.5f, () => {
                gameContext.playerEntity.isWavingTime = true;
            });
        }
    }
}
