/*
 * Fades the overlay sprite in to 0.7 alpha, or back out to zero, over half a second with DOTween.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class BackgroundOverlayBehaviour : MonoBehaviour
    {
        [SerializeField] SpriteRenderer overlay;

        public void Show()
        {
            // Alpha is reset to zero first, so Show always fades up from transparent.
            overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b, 0);
            overlay.DOFade(0.7f, 0.5f);
        }

        public void Hide()
        {
            overlay.DOFade(0, 0.5f);
        }
    }
}
