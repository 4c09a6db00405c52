/*
 * Regular part of a companion card. CreatCompanion loads the companion's UI asset asynchronously
 * and creates it in the card, doing nothing while regularObject is already set. Once created, the
 * companion's animator controller is started for the selection screen, or the companion is frozen
 * when locked. SetCompanionParameters fills the ability display from the current level's upgrade
 * data, wires the get-parts button to open the chests shop, and sets the ability info.
 */
using System;
using QuickEngine.Extensions;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class RegularCompCard : RegularItemCard
    {
        [SerializeField] CSAbilityDisplay abilityDisplay = null;
        [SerializeField] CSGetPartsButton getPartsButton = null;
        [SerializeField] CSAbilityInfo abilityInfo = null;

        public void CreatCompanion(int companionId, bool unlocked)
        {
            // Skips when regularObject is already set, so a card refreshed by repeated SetData
            // calls does not load the asset again.
            if (regularObject != null)
                return;

            UIExtensions.GetCompanionUIAssetAsync(Contexts.sharedInstance.uI, companionId,
                (RectTransform compPrefab) =>
                {
                    CreateItem(compPrefab);
                    StartCompAnimationOrFreeze(companionId, unlocked);
                });
        }

        public void SetCompanionParameters(CSCompanionData compData)
        {
            // Levels start at 1 and Upgrades at 0, e.g. level 3 reads Upgrades[2]. Level must lie
            // between 1 and the number of upgrades.
            var upgradeData = compData.Upgrades[compData.Level - 1];

            SetAbilityDisplay(compData, upgradeData);
            SetGetPartsButton(compData);
            SetAbilityInfo(compData);
        }

        private void StartCompAnimationOrFreeze(int compId, bool unlocked)
        {
            // Runs inside the load callback, after CreateItem, because it needs regularObject.
            var animatorHandler = regularObject.GetComponent<IAnimatorController>();
            
            if (animatorHandler != null && unlocked)
            {
                animatorHandler.Init(compId, ScreenType.CompSelect);
            }
            
            Animator compAnimator = regularObject.GetComponent<Animator>();

            if (compAnimator != null)
            {
                // Locked companions get a disabled animator, so they don't animate.
                compAnimator.enabled = unlocked; 
            }
        }

        private void SetAbilityDisplay(CSCompanionData compData, CompanionsUpgradesBalancingData upgradeData)
        {
            abilityDisplay.SetData(compData.Ability, new CSAbilityDisplay.AbilityInfo
            {
                Level = compData.Level,
                Parameter = upgradeData.Abilityparameter,
                Duration = upgradeData.Abilityduration,
                ChargingTime = 0
            });
        }

        private void SetGetPartsButton(CSCompanionData compData)
        {
            getPartsButton.SetData(GetPartsClicked, compData.Unlocked);
        }

        /// <summary>
        /// Opens the shop on the chests group by creating a UI action entity.
        /// </summary>
        private void GetPartsClicked()
        {
            var uiEnt = Contexts.sharedInstance.uI.CreateEntity();
            uiEnt.isUIAction = true;
            uiEnt.AddUIOpenShop(ShopGroupType.Chests);
        }

        private void SetAbilityInfo(CSCompanionData abilityData)
        {
            abilityInfo.SetData(abilityData.Ability);
        }
    }
}
