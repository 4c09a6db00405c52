/*
 * Flashes a full-screen image. The image is enabled and reset to startColor, tweened to the
 * settings' EndColor over half of AnimTime, tweened back over the other half and then disabled.
 * The whole flash lasts AnimTime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class HitFeedbackBehaviour : MonoBehaviour, IObstacleHitListener
    {
        [SerializeField] private Image RedFade = null;

        private Color startColor;
        private SettingsVisualFeedbackSO visualFeedbackSettings;

        void Start()
        {
        }

        public void UpdateView()
        {
            RedFade.enabled = true;
            RedFade.color = startColor;

            Tweener t = RedFade.DOColor(visualFeedbackSettings.EndColor, visualFeedbackSettings.AnimTime * 0.5f);
            t.OnComplete(HideAnimation);
        }

        private void HideAnimation()
        {
            // This check skips the return tween if the image object has been destroyed since the
            // first tween started.
            if (RedFade != null)
            {
                Tweener t = RedFade.DOColor(startColor, visualFeedbackSettings.AnimTime * 0.5f);
                t.OnComplete(() =>
                {
                    RedFade.enabled = false;
                });
            }
        }
    }
}
