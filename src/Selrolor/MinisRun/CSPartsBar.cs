/*
 * Shows owned versus needed parts as a filled bar with a counter and an optional get-parts button.
 * It hides itself when the character is locked or fully upgraded.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CSPartsBar : MonoBehaviour
    {
        [SerializeField] private Image barFillImage;
        [SerializeField] private Sprite inProgressBarSprite;
        [SerializeField] private Sprite fullProgressBarSprite;
        [SerializeField] private TextMeshProUGUI counterText;
        [SerializeField]
        private Button getPartsButton;

        public void SetData(bool isNextUpgradeAvailable, bool isCharacterUnlocked, int currentParts, int maxParts, Action getPartsCallback = null)
        {
            // Activated first so a bar hidden by an earlier call can reappear.
            gameObject.SetActive(true);

            if (!isNextUpgradeAvailable || !isCharacterUnlocked)
            {
                gameObject.SetActive(false);
                return;
            }

            var isFull = currentParts >= maxParts;
            SetFillImage(currentParts, maxParts, isFull);
            SetCounterText(currentParts, maxParts);
            SetGetPartsButton(getPartsCallback);
        }

        private void SetFillImage(int currentParts, int maxParts, bool isFull)
        {
            barFillImage.sprite = isFull ? fullProgressBarSprite : inProgressBarSprite;
            // E.g. 3 of 10 gives 0.3; Image.fillAmount clamps anything above 1 to 1.
            barFillImage.fillAmount = (float) currentParts / (float) maxParts;
        }
        
        private void SetCounterText(int currentParts, int maxParts)
        {
            counterText.text = $"{currentParts}/{maxParts}";
        }

        private void SetGetPartsButton(Action getPartsCallback)
        {
            // Shown only when a callback is given and the shop tutorial level is unlocked; old
            // listeners are removed first.
            getPartsButton.gameObject.SetActive(false);
            if (getPartsCallback == null)
            {
                return;
            }
            getPartsButton.gameObject.SetActive(TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.Shop));
            getPartsButton.onClick.RemoveAllListeners();
            getPartsButton.onClick.AddListener(() =>
            {
                getPartsCallback();
            });
        }
    }
}
