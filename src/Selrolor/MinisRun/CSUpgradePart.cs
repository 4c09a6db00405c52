using System;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The upgrade row of a character: the upgrade button with its coin cost, usable only on an
    /// unlocked character with enough parts. A tap without enough coins explains that coins are
    /// missing.
    /// </summary>
    public class CSUpgradePart : MonoBehaviour
    {
        [SerializeField] private CSUpgradeButton upgradeButton;
        [SerializeField] private CSGetPartsButton getPartsButton;

        private Action upgradeClicked;
        private bool canUpgrade;

        private void Awake()
        {
            upgradeButton.OnUpgradePossibleClicked += OnUpgradePossibleClicked;
            upgradeButton.OnUpgradeNotPossibleClicked += OnUpgradeNotPossibleClicked;
        }

        /// <summary>
        /// A locked character sold for money shows no upgrade row.
        /// </summary>
        public void SetData(Action upgradeCallback, Action getPartsCallback, bool unlocked, bool isNextUpgradeAvailable, bool enoughParts, int nextUpgradeCostSC, bool isIap)
        {
            upgradeClicked = upgradeCallback;
            canUpgrade = unlocked && enoughParts;

            getPartsButton.SetData(getPartsCallback, unlocked);
            gameObject.SetActive(unlocked || !isIap);

            upgradeButton.RefreshUpgradeButton(isNextUpgradeAvailable, nextUpgradeCostSC, GetOwnedCoins());
            upgradeButton.SetInteractable(canUpgrade);
        }

        /// <summary>
        /// Blocks or frees the upgrade button; freed, it is usable only when SetData allowed it.
        /// </summary>
        public void SetUpgradeButtonState(bool enabled)
        {
            upgradeButton.SetInteractable(enabled && canUpgrade);
        }

        private int GetOwnedCoins()
        {
            var coins = Contexts.sharedInstance.state.GetEntitiesWithName("Coins");
            if (coins.Count == 0)
            {
                return 0;
            }
            var coinsEntity = coins.SingleEntity();
            return coinsEntity.hasInteger ? coinsEntity.integer.Amount : 0;
        }

        private void OnUpgradePossibleClicked()
        {
            if (upgradeClicked != null)
            {
                upgradeClicked();
            }
        }

        private void OnUpgradeNotPossibleClicked()
        {
            var uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isUIAction = true;
            uiEntity.AddUIDisplayExplanation(ExplanationType.Coins);
        }
    }
}
