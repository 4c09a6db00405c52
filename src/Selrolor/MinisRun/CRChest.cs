/*
 * Drives the chest widget on a reward screen. SetData stores the chest data and shows the closed
 * sprite. PlayOpeningAnimation then shows the rewards counter, restarts the particles, queues a
 * "chest_open" sound and switches to the sprite whose asset name ends in "_open". It also lights
 * the inside and fires the animator's "open" trigger. OnEnable resets the light and hides the
 * counter so a chest that is enabled again starts closed. SetData must run before
 * PlayOpeningAnimation, which reads the stored data.
 */
using System;
using QuickEngine.Extensions;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CRChest : MonoBehaviour
    {
        [SerializeField] private RectTransform chestRectTransform;
        [SerializeField] private Animator animator;
        [SerializeField] private CanvasParticleEmitter chestParticles;
        
        [SerializeField] private Image chestIcon;

        [SerializeField] private CRRewardsCounter rewardsCounter;
        [SerializeField] private CRChestInsideLight insideLightPart;

        private ChestData chestData;
        private Tweener openingTween;
        private Tweener punchTween;
        private Tweener glowTweener;

        public CRRewardsCounter RewardsCounter => rewardsCounter;
        public CRChestInsideLight InsideLight => insideLightPart;
        public RectTransform Rect => chestRectTransform;

        /// <summary>
        /// Runs on every activation: the inside light is reset, the counter hidden and any existing
        /// opening or punch tween killed.
        /// </summary>
        private void OnEnable()
        {
            insideLightPart.Init();
            
            rewardsCounter.Hide();

            if (openingTween != null)
                openingTween.Kill();
            
            if (punchTween != null)
                punchTween.Kill();
        }

        public void SetData(ChestData chestData)
        {
            this.chestData = chestData;
            chestIcon.sprite = SettingsService.GetSetting<ChestsAssetsSettingsSO>().GetSprite(chestData.AssetName);
        }

        public void PlayOpeningAnimation()
        {
            rewardsCounter.Show();
            
            chestParticles.RestartEmitter();
            
            // The sound is requested by creating a state entity that carries a PlaySoundEffect
            // component.
            var entity = Contexts.sharedInstance.state.CreateEntity();
            entity.AddPlaySoundEffect("chest_open");
            
            // The open sprite uses the same asset name with "_open" appended, e.g. asset X gives
            // X_open; it throws if SetData was never called, since chestData would be null.
            chestIcon.sprite = SettingsService.GetSetting<ChestsAssetsSettingsSO>()
                    .GetSprite(chestData.AssetName + "_open");

            InsideLight.ShowLight();
            
            ShakeChest();
        }

        public void StopEffect()
        {
            chestParticles.StopEmitter();
        }
        
        private void ShakeChest()
        {
            animator.SetTrigger("open");
        }
    }
}
