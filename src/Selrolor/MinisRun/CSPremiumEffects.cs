/*
 * Fades a canvas group in or out over half a second and plays or pauses a star particle system,
 * starting hidden. DOKill cancels a running fade so Show and Hide can interrupt each other; fades
 * use unscaled time.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CSPremiumEffects : MonoBehaviour
    {
        private const float EFFECT_DURATION = 0.5f;

        [SerializeField] private CanvasGroup canvasGroup;

        [SerializeField] private ParticleSystem starsParticle;

        private void Start()
        {
            Hide();
        }

        public void Show()
        {
            canvasGroup.DOKill();
            canvasGroup.DOFade(1, EFFECT_DURATION).SetUpdate(true);

            starsParticle.Play();
        }

        public void Hide()
        {
            canvasGroup.DOKill();
            canvasGroup.DOFade(0, EFFECT_DURATION).SetUpdate(true);

            starsParticle.Pause();
        }
    }
}
