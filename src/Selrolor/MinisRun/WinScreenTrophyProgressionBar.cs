/*
 * Shows trophy progression on the win screen. Init stores the granted amount and flags and copies
 * the trophy list and state into a new UI entity. Once the TrophyProgression tutorial level is
 * unlocked, it creates the bar (on the first call only), hides its holder at scale zero and starts
 * a coroutine. The coroutine waits for the chest reveal to come and go, if a chest was won, then
 * scales the bar in, flies trophies toward it and animates it by the granted amount. If a land was
 * unlocked, it waits for that screen to come and go and then resets the bar from the stored copy.
 */
using System;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class WinScreenTrophyProgressionBar
    {// PRIVATE //
        [SerializeField] private TrophyProgressionBar progressionBarPrefab;
        [SerializeField] private RectTransform progressionBarHolder;

        [SerializeField] private GameObject trophyPrefab;
        [SerializeField] private AnimationCurve trophyPrefabAnimationCurveZ;

        private const string SOFT_GRANTED_SOUND_ID = "coins_received";

        private BaseDialog screen;

        private int grantedAmount;

        private bool waitForNewLand;
        private bool waitForChest;
        private UIEntity dataParemeters;
        private TrophyProgressionBar progressionBar;
        
        public void Init(BaseDialog baseScreen, UIEntity parameters, int addedAmount, bool isChestWon,
            bool isNewLandUnlocked, List<RectTransform> trophyParticlesStartAndMiddlePosition)
        {
            screen = baseScreen;
            grantedAmount = addedAmount;
            waitForNewLand = isNewLandUnlocked;
            waitForChest = isChestWon;
            // The copy is made before the tutorial check, so it exists even when Init returns
            // early. It is what SetData receives after the land screen closes.
            dataParemeters = Contexts.sharedInstance.uI.CreateEntity();
            dataParemeters.AddUITrophyProgressionListResponse(parameters.uITrophyProgressionListResponse.List);
            dataParemeters.AddUITrophyProgressionStateResponse(parameters.uITrophyProgressionStateResponse.Data);

            if (!TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.TrophyProgression))
            {
                return;
            }

            // The bar is kept in a field, so later Init calls on the same instance reuse it.
            if (progressionBar == null) //Create one because it's the first time trophy is won
            {
                progressionBar = UnityEngine.Object.Instantiate(progressionBarPrefab, progressionBarHolder.transform);
                progressionBar.transform.localScale = Vector3.one;
                progressionBar.transform.localPosition = Vector3.zero;
            }
            
            //Hide element for now - to play ScaleUp animation later
            progressionBarHolder.transform.localScale = Vector3.zero;
            
            progressionBar.SetData(parameters, true);
            screen.StartCoroutine(WaitWithAnimations(trophyParticlesStartAndMiddlePosition));
        }

        private IEnumerator WaitWithAnimations(List<RectTransform> trophyParticlesStartPosition)
        {
            if (waitForChest)
            {
                // Each wait polls every frame, and the second starts only once the reveal has been
                // seen.
                yield return new WaitUntil(WinScreenHelper.IsChestRevealVisible);
                yield return new WaitUntil(WinScreenHelper.IsChestRevealDisappeared);
            }

            yield return new WaitForSecondsRealtime(1f);
            
            //Show element - to play ScaleUp animation
            progressionBarHolder.DOScale(1, 0.5f).SetEase(Ease.OutBack).SetUpdate(true);
                
            if (grantedAmount > 0)
                SpawnAnimatedTrophies(trophyParticlesStartPosition, 3,0.65f);
                
            yield return new WaitForSecondsRealtime(0.75f);

            // The bar receives OpenNewLandUnlockedIfNeeded as its callback, which opens the land
            // screen only when a land was unlocked.
            progressionBar.Animate(grantedAmount, OpenNewLandUnlockedIfNeeded, waitForNewLand);

            if (waitForNewLand)
            {
                yield return new WaitUntil(WinScreenHelper.IsLandUnlockVisible);
                yield return new WaitUntil(WinScreenHelper.IsLandUnlockDisappeared);

                progressionBar.SetData(dataParemeters, false);
            }
        }
        
        // To avoid double ui-Entity change (the chest entity gets reset when the screen gets updated we have to open the dialog inside the bar progression)
        private void OpenNewLandUnlockedIfNeeded()
        {
            if (!waitForNewLand)
            {
                return;
            }

            Contexts.sharedInstance.uI.OpenDialog<LandUnlockedScreen>(true);

            // The refresh follows the open so the UI picks up the newly opened dialog.
            Contexts.sharedInstance.uI.RefreshScreen();
        }
        
        private void SpawnAnimatedTrophies(List<RectTransform> startAndMiddlePoints, int amount, float duration)
        {
            UIEntity trophySpawner = Contexts.sharedInstance.uI.CreateEntity();
            // The flight path is the given start and middle points followed by the bar's
            // FlyEndPoint. A new list is built so the caller's list is not extended.
            List<RectTransform> trophyPositions = new List<RectTransform>();
            trophyPositions.AddRange(startAndMiddlePoints);
            trophyPositions.Add(progressionBar.TrophyPart.FlyEndPoint);

            // SelroLorCurrencySound is passed to the effect as its sound callback.
            trophySpawner.AddFlyingElementEffect(trophyPrefab, trophyPositions, amount, duration, SelroLorCurrencySound, trophyPrefabAnimationCurveZ);
        }

        private void SelroLorCurrencySound()
        {
            Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(SOFT_GRANTED_SOUND_ID);
        }
    }
}
