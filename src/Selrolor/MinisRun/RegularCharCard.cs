using System;
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class RegularCharCard : RegularItemCard
    {
        [SerializeField] private CSCharParamsDisplay paramsDisplay;
        [SerializeField] private CSCharacterUpgrade characterUpgrade;
        /// <summary>
        /// Seconds the upgrade button stays blocked while an upgrade animation plays.
        /// </summary>
        [SerializeField] private float upgradeBlockTime = 1.5f;

        /// <summary>
        /// The asset loads asynchronously; a locked character is shown frozen.
        /// </summary>
        public void CreateCharacter(int characterId, bool unlocked)
        {
            if (regularObject != null)
                return;

            UIExtensions.GetCharacterUIAssetAsync(Contexts.sharedInstance.uI, characterId,
                (RectTransform charPrefab) =>
                {
                    // The card may have dropped its character, or made one, while this loaded.
                    if (regularObject != null)
                        return;
                    CreateItem(charPrefab);
                    StartCharAnimationOrFreeze(characterId, unlocked);
                });
        }

        public void RemoveCharacter()
        {
            if (regularObject == null)
                return;

            UnityEngine.Object.Destroy(regularObject.gameObject);
            regularObject = null;
        }

        public void SetCharacterParameters(CSCharacterData charData, bool isUpgradeAnimationTime)
        {
            paramsDisplay.SetCharacterParameters(charData, isUpgradeAnimationTime);
        }

        /// <summary>
        /// Plays the upgrade animation when this refresh is for an upgrade and the level really
        /// went up since the data before; otherwise the upgrade time is cleared.
        /// </summary>
        public void ShowUpgradeIfNeeded(CSCharacterData charData, CSCharacterData characterBeforeUpgrade, ref bool isUpgradeAnimationTime)
        {
            if (!isUpgradeAnimationTime || characterBeforeUpgrade == null || charData.Level <= characterBeforeUpgrade.Level)
            {
                isUpgradeAnimationTime = false;
                return;
            }

            characterUpgrade.ShowUpgradeAnimation(charData, characterBeforeUpgrade);
            paramsDisplay.BlockTemporaryUpgrade(upgradeBlockTime);

            var settings = SettingsService.GetSetting<SettingsCharacterUpgradeAnimSO>();
            DOVirtual
                .DelayedCall(settings.WinAnimationDelayAbilityPresent, () => { ForceAnimation(charData.Id, CharAnimationType.Upgrade); }, true)
                .SetUpdate(true);
        }

        /// <summary>
        /// Forwarded by the card, because this part is not a component of its own.
        /// </summary>
        public void OnDisable()
        {
            characterUpgrade.OnDisable();
        }

        private void StartCharAnimationOrFreeze(int charId, bool unlocked)
        {
            var animatorHandler = regularObject.GetComponent<IAnimatorController>();

            if (animatorHandler != null && unlocked)
            {
                animatorHandler.Init(charId, ScreenType.CharSelect);
            }

            Animator charAnimator = regularObject.GetComponent<Animator>();

            if (charAnimator != null)
            {
                charAnimator.enabled = unlocked;
            }
        }
    }
}
