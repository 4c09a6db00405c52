/*
 * Shows the current ability's icon and charge, and pulses a glow image while it is fully charged.
 * Full charge starts an endless fade loop and pins the fill at 1. If the charge drops within
 * glowDuration seconds of the glow starting, forceAnimateGlow holds the glow and Update ends it
 * later; a later drop ends it at once.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using logicetc.Entitas.Unity.EntityViewGeneration.Components;

namespace Selrolor.MinisRun
{
    public class AbilityStateViewBehaviour : BaseUI, IAbilityChangedListener, IAbilityStateChangedListener
    {
        private Image stateImage;
        private Image fillingImage;
        private Image glowImage;

        private bool isGlowImageAnimating;
        private Tweener tweener;
        float glowStartTime ;
        double glowEndTime ;
        double glowDuration = 2;
        bool forceAnimateGlow;

        protected override void Setup()
        {
            stateImage = this.GetUIComponent<Image>("StateImage");
            fillingImage = this.GetUIComponent<Image>("FillingImage");
            glowImage = this.GetUIComponent<Image>("GlowImage");
            glowImage.gameObject.SetActive(false);

            var entity = Contexts.sharedInstance.game.CreateEntity();
            entity.AddAbilityChangedListener(this);
            entity.AddAbilityStateChangedListener(this);
        }

        public void OnAbilityChanged(string abilityAssetName)
        {
            var icon = SettingsService.GetSetting<AbilityAssetsSettings>().GetSprite(abilityAssetName);
            // A name with no sprite hides the whole widget; a found sprite shows it again.
            if (icon == null)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
            stateImage.sprite = icon;
        }

        public void OnAbilityStateChanged(float percentCharged)
        {
            // While the glow runs or is held, fill updates are ignored so the bar stays full.
            if (gameObject.activeInHierarchy && !isGlowImageAnimating && !forceAnimateGlow)
            {
                fillingImage.fillAmount = percentCharged;
            }
            var shouldRig = percentCharged >= 1;
            ShowGlowImage(shouldRig);
        }

        void ShowGlowImage(bool shouldShowGlow)
        {
            if (shouldShowGlow)
            {
                if (!isGlowImageAnimating)
                {
                    glowStartTime = Time.time;
                    TweenGlowImage();
                    fillingImage.fillAmount = 1;
                }
            }
            else if (isGlowImageAnimating)
            {
                // Seconds elapsed since the glow started; 1.5 is under glowDuration 2, so the glow
                // is held rather than stopped.
                float remainingTime = Time.time - glowStartTime;

                if (remainingTime < glowDuration && !forceAnimateGlow)
                {
                    forceAnimateGlow = true;
                    return;
                }

                // Once the glow is held, further drops do nothing here; only Update ends it.
                if (!forceAnimateGlow)
                { 
                    StopTweenGlowImage();
                }
            }
        }

        void TweenGlowImage()
        {
            isGlowImageAnimating = true;
            glowImage.color = new Color(1, 1, 1, 1);
            glowImage.gameObject.SetActive(true);
            // Fades alpha from 1 to 0 over 0.5 s and back, looping until StopTweenGlowImage kills
            // it.
            tweener = glowImage.DOFade(0, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }

        void StopTweenGlowImage()
        {
            tweener.Kill();
            glowImage.gameObject.SetActive(false);
            isGlowImageAnimating = false;
            forceAnimateGlow = false;
        }

        private void Update()
        {
            if (forceAnimateGlow)
            {
                // Counts up from zero in frame time and resets after each stop, so a held glow
                // lasts just over glowDuration seconds from the drop.
                glowEndTime += Time.deltaTime;
                if (glowEndTime > glowDuration)
                {
                    glowEndTime = 0;
                    StopTweenGlowImage();
                }
            }
        }
    }
}
