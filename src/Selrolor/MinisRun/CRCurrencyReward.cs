/*
 * Shows a currency reward. SetData resets the counter, gives the reward and owned amount to the
 * base view, picks the sprite and scale from the reward index, then sets the icon's initial
 * position and scale from the chest rect. The existing icon container is animated, so nothing is
 * instantiated or destroyed.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CRCurrencyReward : CRRewardView
    {
        [Header("Extension")]
        [SerializeField] Image CurrencyIcon;
        [SerializeField] Image CurrencyCounterIcon;

        private float iconScale;

        /// <summary>
        /// Always treated as a card. maxIconScale follows the scale chosen in SetupCurrencyIcon,
        /// which SetData runs before placement.
        /// </summary>
        protected override bool isCard => true;
        protected override float maxIconScale => this.iconScale;

        public void SetData(GeneratedReward reward, int ownedAmount , RectTransform chestPos)
        {
            SetCounterValue(0);
            SetupFieldsAndOverlay(reward, ownedAmount);
            SetupCurrencyIcon(reward, chestPos);
            SetupInitialIconPosAndScale(chestPos);
        }

        private void SetupCurrencyIcon(GeneratedReward reward, RectTransform chestPos)
        {
            // Index 1 selects HCIcon at 0.9 scale, and any other index selects SCIcon at 1. The
            // same sprite goes on both images, and the icon's parent becomes iconTransform.
            string icon = reward.Index == 1 ? "HCIcon" : "SCIcon";
            iconScale = reward.Index == 1 ? 0.9f : 1f;
            CurrencyCounterIcon.transform.localScale = Vector3.one * iconScale;
            CurrencyCounterIcon.sprite = CurrencyIcon.sprite = SettingsService.AssetsSettingsSO.GetSprite(icon);
            iconTransform = CurrencyIcon.transform.parent;
        }

        protected override void SetCounterValue(float animFactor)
        {
            currentAmount = (long)Mathf.Lerp(initialAmount, targetAmount, animFactor);
            FixCurrentValue(animFactor);
            // Only the amount is shown, with no target value or slider.
            CounterLabel.text = NumbersHelper.GetNumberSplitedBySpaces(currentAmount);
        }
    }
}
