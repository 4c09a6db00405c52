/*
 * On Start the screen registers as a save-data listener and sends its first request at once. Each
 * later load sends a new request: a UI entity that names this screen in Setup and asks for both
 * the trophy level list and the current trophy state. When both responses arrive through SetData,
 * the buttons are built once from the list, and every response updates which of them can be
 * pressed. A button opens the lands preview, focused on that button's index.
 */
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The HUD of the lands collection scene: one button per trophy level's land, usable once that
    /// level is reached, which opens the land's preview in the gallery.
    /// </summary>
    public class LevelCollectionScreen : BaseDialog, ISaveDataLoadedListener
    {
        [SerializeField]
        private Transform landsContainer;
        [SerializeField]
        private Button landButtonPrefab;

        private List<Button> landButtons;

        public override ScreenId Id => ScreenId.LevelCollectionScreen;

        private void Start()
        {
            uiContext.CreateEntity().AddSaveDataLoadedListener(this);
            // Called directly as well, so the screen does not wait for the next load to get its
            // first data.
            OnDataLoaded();
        }

        public void OnDataLoaded()
        {
            var request = uiContext.CreateEntity();
            request.AddSetup(this);
            request.isUITrophyProgressionListRequest = true;
            // Both flags are on one entity because SetData does nothing unless both responses are
            // present.
            request.isUITropgyProgressionStateRequest = true;
        }

        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            if (parameters == null || !parameters.hasUITrophyProgressionListResponse || !parameters.hasUITrophyProgressionStateResponse)
            {
                return;
            }

            List<TrophyLevelsBalancingData> trophyLevels = parameters.uITrophyProgressionListResponse.List;
            int currentTrophyLevel = parameters.uITrophyProgressionStateResponse.Data.CurrentLevel;

            // Only the first list received builds buttons; later responses just update them,
            // matching each button to the list entry at the same position.
            CreateLandButtonsIfNeeded(trophyLevels);
            // Example: at trophy level 3, the buttons for levels 1 to 3 can be pressed and higher
            // ones cannot.
            for (int i = 0; i < landButtons.Count; i++)
            {
                // A land is reached with the trophy level it belongs to, as in the gallery.
                landButtons[i].interactable = currentTrophyLevel >= trophyLevels[i].Level;
            }
        }

        public void OpenLandPreview(int index)
        {
            if (!IsClickable)
                return;

            var preview = (LandsPreviewScreen) uiContext.OpenDialog<LandsPreviewScreen>();
            // Nothing is focused if the dialog could not be opened.
            if (preview == null)
                return;

            // The index is the button's position in the trophy level list.
            preview.FocusId = index;
            uiContext.RefreshScreen();
        }

        private void CreateLandButtonsIfNeeded(List<TrophyLevelsBalancingData> trophyLevels)
        {
            if (landButtons != null)
                return;

            landButtons = new List<Button>();
            for (int i = 0; i < trophyLevels.Count; i++)
            {
                Button landButton = Instantiate(landButtonPrefab, landsContainer);
                landButton.name = "Land" + i;
                // Scale is reset to one after the button is parented to the container.
                landButton.transform.localScale = Vector3.one;

                TextMeshProUGUI nameText = landButton.GetComponentInChildren<TextMeshProUGUI>();
                if (nameText != null)
                {
                    // The name key comes from the settings of the land that belongs to this trophy
                    // level.
                    string nameKey = SettingsService.GetSetting<LandsSettingsSO>().Settings[trophyLevels[i].LAND].landName;
                    nameText.text = LocalizationManager.GetTranslation(nameKey);
                }

                // Each listener gets its own copy of the index; capturing i would give every
                // button the value i has after the loop.
                int index = i;
                landButton.onClick.AddListener(() => OpenLandPreview(index));
                landButtons.Add(landButton);
            }
        }
    }
}
