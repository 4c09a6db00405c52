/*
 * Screen-wide chest effects: a particle emitter whose canvas group fades in over five seconds, and
 * a full-screen flash that rises to a configured transparency and falls back, both on unscaled
 * time. PlayParticles and StopParticles are paired through a started flag, and each flash call
 * cancels the previous one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CRGeneralEffects : MonoBehaviour
    {
        [SerializeField] Image flashImage;
        [SerializeField] private CanvasParticleEmitter particlesEmitter;
        [SerializeField] private CanvasGroup particlesCanvasGroup;

        private bool particlesStarted;
        private DG.Tweening.Tweener flashTweener;

        public void PlayParticles()
        {
            // Repeated calls are ignored until StopParticles clears the flag, so one emitter run
            // spans all the rewards.
            if (this.particlesStarted || this.particlesCanvasGroup == null || this.particlesEmitter == null)
                return;
            particlesStarted = true;
            this.particlesCanvasGroup.alpha = 0;
            this.particlesCanvasGroup.DOFade(1, 5).SetUpdate(true);
            this.particlesEmitter.StartEmitter();
        }

        public void StopParticles()
        {
            this.particlesEmitter.StopEmitter();
            particlesStarted = false;
        }

        public void PlayFlahEffect()
        {
            this.flashImage.color = new Color(flashImage.color.r, flashImage.color.g, flashImage.color.b, 0f);
            DG.Tweening.Tweener tweener = this.flashTweener;
            if (tweener != null)
            {
                // Killed without completing, so its OnComplete fade-out does not start and the new
                // flash begins from alpha 0.
                tweener.Kill(false);
            }
            SettingsChestRevealSO animationSettings = SettingsService.GetSetting<SettingsChestRevealSO>();
            // Half of FlashDuration is spent rising and half falling: a duration of 0.4 gives 0.2
            // s up to FlashTransparency and 0.2 s back to 0. The fade-out tween replaces
            // flashTweener, so a later call can kill it too.
            this.flashTweener = this.flashImage.DOFade(animationSettings.FlashTransparency, animationSettings.FlashDuration / 2f).OnComplete(delegate ()
                {
                    this.flashTweener = this.flashImage.DOFade(0f, animationSettings.FlashDuration / 2f).SetUpdate(true);
                }).SetUpdate(true);
        }
    }
}
