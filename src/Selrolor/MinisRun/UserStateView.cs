/*
 * Fills one summary panel from a user state: a trophy icon, the coin count, the hard currency
 * count and the endless high score, with the score shown with spaces between digit groups.
 * RestoreScreen uses one panel for remote data and one for local data.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class UserStateView : MonoBehaviour {
        [SerializeField] private Image icon;
        [SerializeField] private TextMeshProUGUI coinsCountText;
        [SerializeField] private TextMeshProUGUI diamondsCountText;
        [SerializeField] private TextMeshProUGUI highScoreNumberText;

        public void SetData(UserStateData userStateData) {
            icon.sprite = SettingsService.AssetsSettingsSO.GetSprite("trophy");
            coinsCountText.text = userStateData.Coins.ToString();
            diamondsCountText.text = userStateData.HardCurrency.ToString();
            highScoreNumberText.text = NumbersHelper.GetNumberSplitedBySpaces(userStateData.EndlessHighScore);
        }
    }
}
