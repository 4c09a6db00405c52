/*
 * Shows the daily chest panel. It looks up the chest configured for daily missions to get its
 * icon, fills a bar and an "n/total" text from the count of claimed missions, and swaps to the
 * come-back-tomorrow group once the chest is claimed.
 */
using DG.Tweening;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class DailyReward : MonoBehaviour
    {
        [SerializeField]
        private GameObject ComeBackTomorrowGroup;

        [SerializeField]
        private GameObject RewardGroup;

        [SerializeField]
        private Image Icon;

        [SerializeField]
        private Image BarFilling;

        [SerializeField]
        private TextMeshProUGUI BarText;

        public void SetData(UIEntity parameters, bool shouldAnimateBar)
        {
            DailyMissionsCollection dailyMissionsCollection = parameters.uICurrentDailyMissionsResponse.DailyMissionsCollection;
            // The chest id comes from the balancing init config and is matched by Id against the
            // chest list response.
            int chestId = Contexts.sharedInstance.state.balancingDataEntity.initConfigData.Map[EnumSettings.DailyMissionChestId];
            ChestData chestData = parameters.uIChestListResponse.ChestDataList.Find((ChestData ch) => ch.Id.Equals(chestId));
            SetChestIcon(chestData.AssetName);
            SetBarFilling(dailyMissionsCollection, shouldAnimateBar);
            SetBarText(dailyMissionsCollection);
            SetElementsVisibility(dailyMissionsCollection.IsChestClaimed);
        }

        private void SetChestIcon(string assetName)
        {
            Sprite sprite = SettingsService.GetSetting<ChestsAssetsSettingsSO>().GetSprite(assetName);
            if (!(sprite == null))
            {
                Icon.sprite = sprite;
            }
        }

        private void SetBarFilling(DailyMissionsCollection dailyMissionsCollection, bool shouldAnimateBar)
        {
            float num = 0;
            foreach (DailyMissionData item in from x in dailyMissionsCollection.DailyMissions
                                              where x.IsClaimed
                                              select x)
            {
                // Each claimed mission adds 1/total, so 2 claimed out of 5 gives 0.4. The fill
                // tweens over 0.5 s when animating; a 0 s duration sets it directly.
                num += 1f / (float)dailyMissionsCollection.DailyMissions.Length;
            }
            float fAnimationTime = (shouldAnimateBar ? 0.5f : 0f);
            DOTween.To(() => BarFilling.fillAmount, delegate (float x)
            {
                BarFilling.fillAmount = x;
            }, num, fAnimationTime);
        }

        private void SetBarText(DailyMissionsCollection dailyMissionsCollection)
        {
            int num = 0;
            foreach (DailyMissionData item in from x in dailyMissionsCollection.DailyMissions
                                              where x.IsClaimed
                                              select x)
            {
                // The claimed count is shown over the total, e.g. "2/5".
                num++;
            }
            ((TMP_Text)BarText).text = num + "/" + dailyMissionsCollection.DailyMissions.Length;
        }

        private void SetElementsVisibility(bool isChestClaimed)
        {
            // A claimed chest shows the come-back-tomorrow group and hides the reward group, and
            // the reverse when unclaimed.
            ComeBackTomorrowGroup.SetActive(isChestClaimed);
            RewardGroup.SetActive(!isChestClaimed);
        }
    }
}
