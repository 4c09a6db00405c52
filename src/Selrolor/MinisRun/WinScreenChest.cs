/*
 * Drives the chest shown on the win screen. Init keeps the non-None chest rarities and shows the
 * first one. If a chest was won, it also triggers the drop animation after the counter time and,
 * at 3 s, schedules a chain of transformations. Each transformation advances the shared index and
 * swaps the image to the next rarity. After the last step and the reveal delay,
 * OnChestTransformationDone stops the bounce, marks the player's chest as granted, creates a UI
 * entity carrying the won rarity and, one second later, shows the last chest open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class WinScreenChest
    {
        [SerializeField] private Image chestImage;
        
        [SerializeField] private Resizer resizer;
        [SerializeField] private Positioner positioner;
        [SerializeField] private ParticleSystem chestFadeoutParticleSystem;
        
        private Tweener chestTweener;

        private int firstChestIndex;
        private Animator screenAnimator;
        private List<Rarity> chestsList;
        private int index;

        private BaseDialog screen;

        private float chestTransformationDelay;
        private float chestRevealDelay;

        private const string ANIMATION_SHOW_CHEST_DROP_TRIGGER = "ShowChestDrop";
        private const string ANIMATION_DESTROY_CHEST_TRIGGER = "ShowChestDestroy";

        #region Unity

        public void Init(BaseDialog screen, Animator animator, List<Rarity> chestsList, bool isChestWon)
        {
            // With no non-None rarity, Init returns before any field is set.
            System.Collections.Generic.List<Rarity> tmpChestsList = chestsList.Where(x => x != Rarity.None).ToList();

            if(tmpChestsList.Count == 0) 
                return;
            
            this.chestsList = tmpChestsList;
            index = 0;

            // The Rarity value, cast to int, is the key into the chest balancing map.
            firstChestIndex = (int) tmpChestsList[0];
            screenAnimator = animator;

            SetChest(firstChestIndex);

            // A chest that was not won stays displayed, closed, with no drop or transformation.
            if (!isChestWon)
                return;

            SettingsResultScreenSO resultScreenSettings = SettingsService.GetSetting<SettingsResultScreenSO>();
            
            chestTransformationDelay = resultScreenSettings.ChestTransformationDelay;
            chestRevealDelay = resultScreenSettings.ChestRevealScreenDelay;
            
            float statsDelay = resultScreenSettings.CounterAnimTime;
            float shakeTime = statsDelay + 2.5f;

            this.screen = screen;
            screen.StartCoroutine(DropChest(statsDelay));

            // Start the chest transformations after the bar is almost full, with a 3-second delay
            DOVirtual.DelayedCall(3f, DoChestTweenAnimation);
        }

        public void ShowChestOpen()
        {
            SetChest(firstChestIndex, true);
        }
        
        #endregion

        private void SetChest(int chestId, bool open = false)
        {
            // A chestId of -1 leaves the current sprite unchanged.
            if(chestId == -1)
                return;
            
            Dictionary<int, ChestData> chestAssets = Contexts.sharedInstance.state.balancingDataEntity.gatchaBalancingData.Map;
            // The Dictionary indexer throws KeyNotFoundException for an id with no balancing
            // entry.
            ChestData chestData = chestAssets[chestId];

            string spriteName = chestData.AssetName;
            // The open variant uses the chest's AssetName with "_open" appended.
            if (open)
                spriteName += "_open";

            chestImage.sprite = SettingsService.GetSetting<ChestsAssetsSettingsSO>().GetSprite(spriteName);
            chestImage.SetNativeSize();
        }

        private IEnumerator DropChest(float delay = 0)
        {
            // Real time is used so the drop still happens on schedule when Time.timeScale is
            // changed.
            yield return new WaitForSecondsRealtime(delay);
            screenAnimator.SetTrigger(ANIMATION_SHOW_CHEST_DROP_TRIGGER);
        }

        private void OnBeginOfChestTransform(bool playParticle)
        {
            if(playParticle)
                chestFadeoutParticleSystem.Play();
            
            UpdateChestImage();
        }

        private void UpdateChestImage()
        {
            // index starts at 0 for the chest already shown, so the first transformation shows
            // entry 1. For example, with [A,B,C], the three calls show B, then C, then find index
            // 3 out of range and keep C.
            index++;
            
            if (index >= chestsList.Count) 
                return;
            
            SetChest((int) chestsList[index]);
        }

        private void DoChestTweenAnimation()
        {
            // Transformation i fires at i*chestTransformationDelay. Only the last one passes
            // false, so it plays no particle, and its completion starts the reveal delay.
            for (int i = 0; i < chestsList.Count; i++)
            {
                if (i == chestsList.Count - 1)
                {
                    //Last Iteration of the loop
                    DoChestTransformation(i * chestTransformationDelay, false)
                        .OnComplete(() =>
                            DOVirtual.DelayedCall(chestRevealDelay, OnChestTransformationDone));
                }
                else
                {
                    DoChestTransformation(i * chestTransformationDelay);   
                }
            }
        }

        private Tween DoChestTransformation(float delay, bool playParticle = true)
        {
            bool shouldPlayParticle = playParticle;
            return DOVirtual.DelayedCall(delay, () => OnBeginOfChestTransform(shouldPlayParticle));
        }

        private void OnChestTransformationDone()
        {
            SetChestBounceAnimation(false);
            
            Contexts.sharedInstance.game.playerEntity.isMissionChestGranted = true;
            // The reward reported is the last rarity in the filtered list.
            Rarity lastChestRarity = chestsList.Last();
            
            UIEntity entity = Contexts.sharedInstance.uI.CreateEntity();
            entity.isWinChestOnResultScreen = true;
            entity.AddUIChestWon((int)lastChestRarity);

            DOVirtual.DelayedCall(1f, () => SetChest((int)chestsList.Last(), true));
        }

        private void SetChestBounceAnimation(bool isActive)
        {
            resizer.enabled = isActive;
            positioner.enabled = isActive;
            // The scale is set to 0.4 whether the bounce is being enabled or disabled.
            resizer.transform.localScale = Vector3.one * 0.4f;
        }
    }
}
