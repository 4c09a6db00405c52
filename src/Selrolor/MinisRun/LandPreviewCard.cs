/*
 * One card of the land preview carousel. SetData fills the localized land name, frame colours,
 * lock icon and overlay from a land and a lock flag. The background preview is created separately,
 * only when LoadPreview is called, from an asset loaded asynchronously. SetParallax forwards to
 * that background and does nothing until it has arrived.
 */
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class LandPreviewCard : MonoBehaviour
    {
        [SerializeField]
        private RectTransform previewContainer;
        [SerializeField]
        private TextMeshProUGUI nameText;
        [SerializeField]
        private List<Image> frameImages;
        [SerializeField]
        private GameObject overlayObject;
        [SerializeField]
        private GameObject lockObject;
        [SerializeField]
        private Color unlockedColor;
        [SerializeField]
        private Color lockedColor;

        /// <summary>
        /// Root of the card, which the carousel screen activates and deactivates.
        /// </summary>
        public GameObject container;

        private LPBackgroundEntry previewObject;
        private bool locked;

        public int UnlockTrophyLevel { get; private set; }
        public Land AssignedLand { get; private set; }

        public void SetData(Land land, int unlockLevel, bool isLocked)
        {
            LandsSettingsSO.LandSettings settings = SettingsService.GetSetting<LandsSettingsSO>().Settings[land];

            AssignedLand = land;
            locked = isLocked;

            SetName(settings.landName);
            // Stored as passed in; the screen compares it with the player's trophy level.
            UnlockTrophyLevel = unlockLevel;
            SetColorFrame(isLocked);
            lockObject.SetActive(isLocked);
            overlayObject.SetActive(isLocked);
        }

        public void LoadPreview()
        {
            CreatePreview(AssignedLand, locked);
        }

        public void SetParallax(bool turnOn)
        {
            if (previewObject == null)
            {
                return;
            }
            previewObject.SetParallax(turnOn);
        }

        private void SetName(string nameKey)
        {
            this.nameText.text = LocalizationManager.GetTranslation(nameKey);
        }

        private void CreatePreview(Land land, bool isLocked)
        {
            // A card keeps a single preview instance once one has loaded.
            if (previewObject != null)
            {
                return;
            }
            Contexts.sharedInstance.uI.GetLandPreviewUIAssetAsync(land, loadedPreview =>
            {
                // Parented under previewContainer with scale one and zero local position.
                RectTransform parallaxObject = Instantiate(loadedPreview, previewContainer);
                parallaxObject.transform.localScale = Vector3.one;
                parallaxObject.transform.localPosition = Vector3.zero;

                previewObject = parallaxObject.GetComponent<LPBackgroundEntry>();
                // Uses the lock flag as it was when LoadPreview was called.
                previewObject.SetData(isLocked);
            });
        }

        private void SetColorFrame(bool isLocked)
        {
            foreach (var image in frameImages)
            {
                image.color = isLocked ? lockedColor : unlockedColor;
            }
        }
    }
}
