/*
 * Shows a companion reward from a chest. SetData resets the counter and passes the reward and
 * owned parts to the base view. It then instantiates a companion model for a new companion, or a
 * card for one already owned, and sets the icon's initial position and scale from the chest rect.
 * Cards get a one-time flash and particle burst when the base view calls SetupOnPosAndScaleDone;
 * new companions have no animation switching. The counter shows owned parts against the next
 * upgrade cost.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CRCompReward : CRRewardView
    {
        [Header("Extension")]
        [SerializeField] RectTransform regularParent;
        [SerializeField] RectTransform newParent;
        [SerializeField] Image SliderFill;
        [SerializeField] TextMeshProUGUI CompNameLabel;
        [SerializeField] GameObject UpgradeArrow;
        [SerializeField] Image rewardFlash;
        [SerializeField] ParticleSystem rewardParticle;

        private bool flashShown;
        private int neededParts;
        private bool isNew;

        /// <summary>
        /// A card (an owned companion) uses 0.3 s and jump strength 3, while a new companion model
        /// uses 0.5 s and strength 25.
        /// </summary>
        protected override float FlyingTime => isCard ? 0.3f : 0.5f;
        protected override float JumpStrength => isCard ? 3 : 25f;
        protected override float maxIconScale => 1;
        protected override bool isCard => !isNew;

        public void SetData(GeneratedReward reward, CSCompanionData companion, RectTransform chestPos)
        {
            // Reset for each reward so the flash plays at most once for every reward shown.
            flashShown = false;
            isNew = reward.IsNew;
            this.neededParts = companion.GetNextUpgradeCostParts();
            CompNameLabel.text = companion.Name;
            SetCounterValue(0);
            SetupFieldsAndOverlay(reward, companion.OwnedParts);

            if (reward.IsNew)
            {
                CreateCompanion(companion, reward.IsNew);
            }
            else
            {
                CreateCompCard(companion, reward.IsNew);
            }

            // Called after either branch has replaced iconTransform, so the placement applies to
            // the new object.
            SetupInitialIconPosAndScale(chestPos);
        }

        /// <summary>
        /// Destroys the card or model created for the previous reward. The chest screen also calls
        /// it when it opens the next reward and when it is disabled.
        /// </summary>
        public void DestroyCompCard()
        {
            if (iconTransform != null)
            {
                Destroy(this.iconTransform.gameObject);
            }
        }

        private void CreateCompCard(CSCompanionData companion, bool isNew)
        {
            DestroyCompCard();
            SettingsSO settingsso = SettingsService.SettingsSO;
            RectTransform uiCompObject = Contexts.sharedInstance.uI.GetCompanionCardUIAsset(companion.Id);
            RectTransform uiCompViewObject = Instantiate(uiCompObject);
            // Only reached with isNew false, so the card always lands under regularParent. The
            // bottom-centre pivot and the zeroed offset and size fit it to the parent's anchored
            // area.
            uiCompViewObject.SetParent(isNew ? newParent : regularParent);
            uiCompViewObject.pivot = new Vector2(0.5f, 0);
            uiCompViewObject.anchoredPosition3D = Vector3.zero;
            uiCompViewObject.sizeDelta = Vector2.zero;
            CRRewardCard card = uiCompViewObject.GetComponent<CRRewardCard>();
            // Only rarities strictly above Epic get the rare card look, while character cards
            // include Epic itself.
            card.SetData((int)companion.Rarity > (int)Rarity.Epic);
            // Passes 0.5 to DoFade, where character cards pass 1.
            card.DoFade(0.5f);
            iconTransform = uiCompViewObject;

        }

        private void CreateCompanion(CSCompanionData companion, bool isNew)
        {
            DestroyCompCard();
            SettingsSO settingsso = SettingsService.SettingsSO;
            RectTransform uiCompObject = Contexts.sharedInstance.uI.GetCompanionUIAsset(companion.Id);
            RectTransform uiCompViewObject = Instantiate(uiCompObject);
            // Only reached with isNew true, so the model always goes under newParent.
            uiCompViewObject.SetParent(isNew ? newParent : regularParent);
            uiCompViewObject.pivot = new Vector2(0.5f, 0);
            uiCompViewObject.anchoredPosition3D = Vector3.zero;
            uiCompViewObject.sizeDelta = Vector2.zero;
            this.iconTransform = uiCompViewObject;
        }

        protected override void SetupOnPosAndScaleDone()
        {
            base.SetupOnPosAndScaleDone();
            if (flashShown)
                return;
            if (!isCard)
                return;
            rewardParticle.Play();
            rewardFlash.transform.localScale = Vector3.one;
            rewardFlash.color = Color.white;
            // These tweens use SetUpdate(true), so they follow unscaled time and run even if time
            // scale is zero.
            rewardFlash.transform.DOScale(7f, 0.5f).SetUpdate(true);
            rewardFlash.DOFade(0f, 0.5f).SetUpdate(true);
            flashShown = true;
        }

        protected override void SetCounterValue(float animFactor)
        {
            // Uses the same arithmetic as the character view. With 45 owned of 60 needed at
            // animFactor 1, the label shows 45 and 60, the fill is 0.75 and the arrow is off; at
            // 60 or more the arrow turns on.
            currentAmount = (long)Mathf.Lerp(initialAmount, targetAmount, animFactor);
            FixCurrentValue(animFactor);
            CounterLabel.text = NumbersHelper.GetNumberSplitedBySpaces(currentAmount) + "/" + NumbersHelper.GetNumberSplitedBySpaces(neededParts);
            this.SliderFill.fillAmount = (float)currentAmount / (float)neededParts;
            this.UpgradeArrow.SetActive(currentAmount >= neededParts);
        }
    }
}
