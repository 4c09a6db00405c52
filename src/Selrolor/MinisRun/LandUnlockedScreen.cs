using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Announces the land that the trophy level just reached unlocks. It is opened from the result
    /// screen's trophy bar, which waits until it is closed again.
    /// </summary>
    public class LandUnlockedScreen : BaseScreen
    {
        [SerializeField]
        private TextMeshProUGUI landNameText;
        [SerializeField]
        private Image landIcon;

        public override ScreenId Id => ScreenId.LandUnlockedScreen;

        public Land UnlockedLand { get; private set; }

        public override void SetData(UIEntity parameters)
        {
            base.SetData(parameters);

            if (parameters == null || !parameters.hasUITrophyProgressionStateResponse || !parameters.hasUITrophyProgressionListResponse)
            {
                return;
            }

            int currentLevel = parameters.uITrophyProgressionStateResponse.Data.CurrentLevel;
            foreach (TrophyLevelsBalancingData trophyLevel in parameters.uITrophyProgressionListResponse.List)
            {
                // The land of the level just reached is the one unlocked now.
                if (trophyLevel.Level == currentLevel)
                {
                    ShowLand(trophyLevel.LAND);
                    return;
                }
            }
        }

        public void OnContinueClicked()
        {
            if (!IsClickable)
                return;

            uiContext.CloseDialog(this);
        }

        private void ShowLand(Land land)
        {
            UnlockedLand = land;
            LandsSettingsSO.LandSettings settings = SettingsService.GetSetting<LandsSettingsSO>().Settings[land];
            landNameText.text = LocalizationManager.GetTranslation(settings.landName);
            landIcon.sprite = settings.skinIcon;
        }
    }
}
