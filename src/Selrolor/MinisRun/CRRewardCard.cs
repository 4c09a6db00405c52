/*
 * Visual shell of a reward card. SetData shows the rare or the common background and hides the
 * overlay. DoFade sets the overlay to white and fades it to clear over the given time, on unscaled
 * time. The overlay is optional; without one DoFade does nothing.
 */
using QuickEngine.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Selrolor.MinisRun
{
    public class CRRewardCard : MonoBehaviour
    {
        [SerializeField] private GameObject rareBackground;
        [SerializeField] private GameObject commonBackground;
        [SerializeField] private Image overlay;

        public void SetData(bool isCardEpic)
        {
            rareBackground.SetActive(isCardEpic);
            commonBackground.SetActive(!isCardEpic);

            if (overlay != null)
                overlay.gameObject.SetActive(false);
        }

        public void DoFade(float duration)
        {
            if (overlay == null)
                return;
            
            overlay.gameObject.SetActive(true);
            overlay.color = Color.white;
            overlay.DOFade(0f, duration).SetUpdate(true);
        }
    }
}
