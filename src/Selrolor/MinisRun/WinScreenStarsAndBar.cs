/*
 * Animates the mission goal bar and its three stars on the win screen. Init resolves the current
 * world's mission data, sets the goal icon and star thresholds when the bar is visible, and starts
 * a coroutine that counts up over the counter time. On each frame, the counted value is mapped to
 * a fill amount through NotLinearProgressBar and checked against the star thresholds, and each
 * star fires once. When a chest or three stars were won, the bar later shakes and scales down to
 * zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    #region SPECIAL LEVEL
    [Serializable]
    public class WinScreenStarsAndBar
    {
        [SerializeField] private ShakeEffect progressBarShakeEffect;
        [SerializeField] private CanvasParticleEmitter confetiParticle;
        [SerializeField] private Image missionGoalProgressImage;
        [SerializeField] private Transform starsHolder;

        [SerializeField] private List<Animator> starSlotsAnimators;
        [SerializeField] private List<WinScreenProgressBarStarController> progressBarStars;
        [SerializeField] private Image goalIcon;

        [SerializeField] private NotLinearProgressBar progressBarFactor;
        
        private MissionsBalancingData missionData;
        private WinScreen winScreen;

        /// <summary>
        /// These are one-shot latches for each star index, so a star animates at most once per
        /// instance.
        /// </summary>
        private readonly bool[] isStarAnimationStarted = new bool[3]; // 0 star - false; 1 star - false; 2 star - false

        #region Unity
        
        public void Init(WinScreen screen, bool barDisplayed, bool chestWon, bool threeStars)
        {
            winScreen = screen;
            SetGoalCounter(barDisplayed);

            SettingsResultScreenSO resultScreenSettings = SettingsService.GetSetting<SettingsResultScreenSO>();
            screen.StartCoroutine(UpdateProgressBarAndStars(resultScreenSettings, barDisplayed));

            if (chestWon || threeStars)
            {
                // For example, a CounterAnimTime of 2 s starts the shake at 3 s, just after the
                // counting ends.
                DOVirtual.DelayedCall(.5f + resultScreenSettings.CounterAnimTime + .5f, ShakeAndScaleDownTheProgressbar);
            }
        }
        
        #endregion

        #region Goal progress bar

        private void SetGoalCounter(bool barVisible)
        {
            MissionBalancingDataComponent missions = Contexts.sharedInstance.state.balancingDataEntity.missionBalancingData;
            // The mission data is keyed by the current world index, so a missing entry throws
            // here.
            missionData = missions.Map[SettingsService.SettingsSO.WorldIndex];
            
            if (!barVisible)
            {
                // With the bar hidden, the star texts are not initialised, but the coroutine still
                // runs and updates the hidden bar.
                progressBarShakeEffect.gameObject.SetActive(false);
                return;
            }

            PvEMissionsAssetsSettingsSO missionIcons = SettingsService.GetSetting<PvEMissionsAssetsSettingsSO>();
            goalIcon.sprite = missionIcons.GetMissionIcon(missionData.MISSIONTYPE).Sprite;
            
            // progressBarStars must hold at least three controllers, in star order.
            progressBarStars[0].Init(missionData.Star1);
            progressBarStars[1].Init(missionData.Star2);
            progressBarStars[2].Init(missionData.Star3);
        }
        
        private IEnumerator UpdateProgressBarAndStars(SettingsResultScreenSO settingsResultScreenSo, bool barVisible)
        {
            // when bar is hidden there is no additional delay so counter should start almost immediately
            yield return new WaitForSecondsRealtime(barVisible ? 0.5f : 0f);
            
            int result = GetCollectedItemsCount();

            float timer = 0f;
            AnimationCurve animCurve = settingsResultScreenSo.CounterAnimCurve;
            
            float animDuration = settingsResultScreenSo.CounterAnimTime;

            if (barVisible)
            {
                Contexts.sharedInstance.state.CreateEntity().AddPlayLoopSoundEffect("win_bar_counting");
            }
            
            // The timer uses unscaled time. A non-positive animDuration skips the loop, so the
            // fill and stars are never updated.
            while (timer < animDuration)
            {
                timer += GameTime.UnscaledDeltaTime;
                // The cast truncates; for example, result 37 at curve value 0.5 gives 18.
                int currentValue = (int) (result * animCurve.Evaluate(timer/animDuration));

                missionGoalProgressImage.fillAmount = progressBarFactor.GetFillAmount(currentValue, missionData.Star1, missionData.Star2, missionData.Star3);

                ShowStarsAnimation(currentValue);
                
                yield return null;
            }

            // Confetti depends on the final result, not on the last animated value.
            if (result >= missionData.Star3)
            {
                confetiParticle.StartEmitter();
            }
            
            //Stop sound
            LevelTutorialSettings levelSettings = Contexts.sharedInstance.game.worldEntity.levelSettings.levelTutorialSettings;
            // Stopping the sound depends on the level's GoalBar setting, whereas starting it
            // depended on barVisible.
            if(levelSettings.ResultSettings.GoalBar)
                Contexts.sharedInstance.state.CreateEntity().AddStopLoopSoundEffect("win_bar_counting");
        }

        private void ShowStarsAnimation(int currentValue)
        {
            // The thresholds are checked independently, so one large jump in a single frame can
            // fire several stars at once.
            if (!(isStarAnimationStarted[0]) && currentValue >= missionData.Star1)
            {
                isStarAnimationStarted[0] = true;
                ShowStarAnimation(0);
            }
            
            if (!(isStarAnimationStarted[1]) && currentValue >= missionData.Star2)
            {
                isStarAnimationStarted[1] = true;
                ShowStarAnimation(1);
            }
            
            if (!(isStarAnimationStarted[2]) && currentValue >= missionData.Star3)
            {
                isStarAnimationStarted[2] = true;
                ShowStarAnimation(2);
            }
        }

        private void ShowStarAnimation(int index)
        {
            progressBarStars[index].SetReached();
            
            //This value is taken from the animation - simulated delay
            DOVirtual.DelayedCall(0.35f, () => starSlotsAnimators[index].Play("StarFillUp"));
        }
        
        private int GetCollectedItemsCount()
        {
            // Without balancing data, the bar counts to 0.
            if (Contexts.sharedInstance.state.balancingDataEntity is null)
            {
                return 0;
            }
            else
            {
                GameEntity world = Contexts.sharedInstance.game.worldEntity;
                GameEntity player = Contexts.sharedInstance.game.playerEntity;
                
                // For Have_Stamina, the counter is used only when it exists, is not negative and
                // the player is not under the screen, and it is not capped. Other mission types
                // are capped at Star3; for example, counter 120 with Star3 100 gives 100.
                if (missionData.MISSIONTYPE == MissionType.Have_Stamina)
                    return world.hasMissionCounter && world.missionCounter.Value >= 0 && !player.isUnderTheScreen ? world.missionCounter.Value : 0;

                // A world with no mission counter reports 0, which means an empty bar.
                return !world.hasMissionCounter ? 0 : world.missionCounter.Value <= missionData.Star3 ? world.missionCounter.Value : missionData.Star3;
            }
        }
        
        /// <summary>
        /// The shake plays while the bar scales to 0 in unscaled time, and it is stopped once the
        /// scale tween completes.
        /// </summary>
        private void ShakeAndScaleDownTheProgressbar()
        {
            progressBarShakeEffect.Play();
            
            SettingsResultScreenSO resultScreenSettings = SettingsService.GetSetting<SettingsResultScreenSO>();

            //Play ScaleDown Animation at the end of shaking
            progressBarShakeEffect.transform.DOScale(0, resultScreenSettings.MissionProgressBarOnThreeStarsAnimationScaleDownDuration)
                .SetEase(resultScreenSettings.MissionProgressBarOnThreeStarsAnimationScaleDownAnimationCurve)
                .SetUpdate(true)
                .OnComplete(() => progressBarShakeEffect.Stop(false));
        }
        #endregion
    }
    #endregion
}
