/*
 * Shows a character reward from a chest. SetData resets the counter and passes the reward and
 * owned parts to the base view. It then instantiates an animated character model for a new
 * character, or a card for one already owned, and sets the icon's initial position and scale from
 * the chest rect. A new character plays a jump-and-win animation, and a coroutine drops it to idle
 * five seconds later. A card gets a one-off flash and particle burst when the base view calls
 * SetupOnPosAndScaleDone, and the counter shows owned parts against the next upgrade cost.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CRCharReward : CRRewardView
    {
        [Header("Extension")]
        [SerializeField] RectTransform regularParent;
        [SerializeField] RectTransform newParent;
        [SerializeField] Image SliderFill;
        [SerializeField] TextMeshProUGUI CharNameLabel;
        [SerializeField] GameObject UpgradeArrow;
        [SerializeField] Image rewardFlash;
        [SerializeField] ParticleSystem rewardParticle;

        private Animator runningCharAnimator;
        private Coroutine changeToIdleCoroutine;
        private IAnimatorController characterAnimatorController;
        private int neededParts;
        private int charIndex;
        private bool flashShown;
        private bool isNew;

        /// <summary>
        /// Overrides read by the base view, where isCard is the inverse of isNew. A card (an
        /// already owned character) uses 0.3 s and jump strength 3, while a new character model
        /// uses 0.5 s and strength 25.
        /// </summary>
        protected override float FlyingTime => isCard ? 0.3f : 0.5f;
        protected override float JumpStrength => isCard ? 3 : 25f;
        protected override bool isCard => !isNew;
        protected override float maxIconScale => 1;

        public void SetData(GeneratedReward reward, CSCharacterData character, RectTransform chestPos)
        {
            // Cleared for each reward so that the flash in SetupOnPosAndScaleDone fires once for
            // every reward shown.
            flashShown = false;
            isNew = reward.IsNew;
            // Must be set before SetCounterValue, which prints this value and divides by it.
            neededParts = character.GetNextUpgradeCostParts();
            CharNameLabel.text = character.Name;
            SetCounterValue(0);
            SetupFieldsAndOverlay(reward, character.OwnedParts);

            if (reward.IsNew)
            {
                CreateCharacter(character, reward.IsNew);
                SetupInitialIconPosAndScale(chestPos);
                SetupAnimation(reward.IsNew);
                // Stopping an idle switch still pending from an earlier reward keeps it from
                // forcing idle on the newly shown character before that character's own five
                // seconds are up.
                if(changeToIdleCoroutine != null)
                {
                    StopCoroutine(changeToIdleCoroutine);
                }
                changeToIdleCoroutine = StartCoroutine(ChangeToIdle());
            }
            else
            {
                CreateCharCard(character, reward.IsNew);
                SetupInitialIconPosAndScale(chestPos);
            }
        }

        /// <summary>
        /// Removes the instantiated card or model. iconTransform is not cleared here; Unity's
        /// overloaded null check treats it as null once the deferred Destroy has run.
        /// </summary>
        public void DestroyCharCard()
        {
            if (iconTransform != null)
            {
                Destroy(this.iconTransform.gameObject);
            }
        }

        IEnumerator ChangeToIdle()
        {
            // A real-time wait, so a paused or slowed time scale does not delay the switch to
            // idle.
            yield return new WaitForSecondsRealtime(5f);
            SetupAnimation(false);
        }

        private void CreateCharCard(CSCharacterData character, bool isNew)
        {
            // Clears the previous reward's card or model so that only one instance sits under the
            // parents.
            DestroyCharCard();
            SettingsSO settingsso = SettingsService.SettingsSO;
            this.charIndex = character.Id;
            RectTransform uiCharObject = Contexts.sharedInstance.uI.GetCharacterCardUIAsset(character.Id);
            RectTransform uiCharViewObject = Instantiate(uiCharObject);
            // Only reached from SetData's else branch, where isNew is false, so the card always
            // lands under regularParent. Zeroing the offset and size then fits it to its anchored
            // area.
            uiCharViewObject.SetParent(isNew ? newParent : regularParent);
            uiCharViewObject.anchoredPosition3D = Vector3.zero;
            uiCharViewObject.sizeDelta = Vector2.zero;
            CRRewardCard card = uiCharViewObject.GetComponent<CRRewardCard>();
            // Cards at Epic rarity or higher get the rare look here; the companion version
            // uses strictly greater.
            card.SetData((int)character.Rarity >= (int)Rarity.Epic);
            card.DoFade(1);
            iconTransform = uiCharViewObject;
        }

        private void CreateCharacter(CSCharacterData character, bool isNew)
        {
            DestroyCharCard();
            SettingsSO settingsso = SettingsService.SettingsSO;
            this.charIndex = character.Id;
            RectTransform uiCharObject = Contexts.sharedInstance.uI.GetCharacterUIAsset(character.Id);
            RectTransform uiCharViewObject = Instantiate(uiCharObject);
            // Only reached with isNew true, so the model always goes under newParent.
            uiCharViewObject.SetParent(isNew ? newParent : regularParent);
            // A bottom-centre pivot puts the model's bottom edge at the anchor point when the
            // anchored position is zeroed, instead of centring it.
            uiCharViewObject.pivot = new Vector2(0.5f, 0);
            uiCharViewObject.anchoredPosition3D = Vector3.zero;
            uiCharViewObject.sizeDelta = Vector2.zero;
            this.iconTransform = uiCharViewObject;
            // Both are cached for SetupAnimation, which prefers the IAnimatorController and falls
            // back to the plain Animator. Either one may be absent on the prefab, in which case
            // GetComponent gives null.
            this.runningCharAnimator = uiCharViewObject.GetComponent<Animator>();
            this.characterAnimatorController = uiCharViewObject.GetComponent<IAnimatorController>();
        }

        protected override void SetCounterValue(float animFactor)
        {
            // Mathf.Lerp clamps animFactor to 0..1, and the result is truncated to long before
            // FixCurrentValue runs on it. For example, initialAmount 10, targetAmount 30 and
            // animFactor 0.5 give 20. With neededParts 50 the label shows 20 and 50, the slider
            // fill is 0.4, and the upgrade arrow stays off until the amount reaches 50.
            currentAmount = (long)Mathf.Lerp(initialAmount, targetAmount, animFactor);
            FixCurrentValue(animFactor);
            CounterLabel.text = NumbersHelper.GetNumberSplitedBySpaces(currentAmount) + "/" + NumbersHelper.GetNumberSplitedBySpaces(neededParts);
            this.SliderFill.fillAmount = (float)currentAmount / (float)neededParts;
            this.UpgradeArrow.SetActive(currentAmount >= neededParts);
        }

        /// <summary>
        /// Runs the base handling first. Then, only for cards and only once per reward, it resets
        /// the flash to full size and opaque white and tweens it to seven times its scale while
        /// fading it out over half a second, together with a particle burst.
        /// </summary>
        protected override void SetupOnPosAndScaleDone()
        {
            base.SetupOnPosAndScaleDone();
            if (flashShown)
                return;
            if(!isCard)
                return;
            rewardParticle.Play();
            rewardFlash.transform.localScale = Vector3.one;
            rewardFlash.color = Color.white;
            rewardFlash.transform.DOScale(7f, 0.5f).SetUpdate(true);
            rewardFlash.DOFade(0f, 0.5f).SetUpdate(true);
            flashShown = true;
        }

        /// <summary>
        /// A new character gets JumpAndWin through the controller, or the UIJumpAndWinAnim state on
        /// the plain Animator when no controller exists. Otherwise Idle is forced only through the
        /// controller, so with no controller nothing changes.
        /// </summary>
        private void SetupAnimation(bool isNew)
        {
            if (isNew)
            {
                if (this.characterAnimatorController != null)
                {
                    this.characterAnimatorController.ForceAnimation(
                        charIndex, CharAnimationType.JumpAndWin);
                }
                else
                {
                    this.runningCharAnimator.Play("UIJumpAndWinAnim");
                }
            }
            else
            {

                if (this.characterAnimatorController != null)
                {
                    this.characterAnimatorController.ForceAnimation(
                       charIndex, CharAnimationType.Idle);
                }
            }
        }
    }
}
