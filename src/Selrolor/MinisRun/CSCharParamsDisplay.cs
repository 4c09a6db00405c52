/*
 * Fills the character-parameters panel from one CSCharacterData. The parts bar and upgrade
 * controls are refreshed on every call. The ability bar, ability display and transformation-time
 * text are refreshed only outside an upgrade animation. Clicks create UI entities in the shared
 * context: one requests the chests shop, the other reports an upgrade for the character's Id.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun {
	[Serializable]
	public class CSCharParamsDisplay {
		[SerializeField] private CSAbilityBar abilityBar;
		[SerializeField] private CSAbilityDisplay abilityDisplay;
		[SerializeField] private CSPartsBar partsBar;
		[SerializeField] private CSUpgradePart upgradePart;

		[SerializeField] private GameObject superAbilityArrow;
		[SerializeField] private TextMeshProUGUI superAbilityText;

		private CSCharacterData charData;

		public void SetCharacterParameters(CSCharacterData _charData, bool isUpgradeAnimationTime) {
			charData = _charData;

			var ownedParts = charData.OwnedParts;
			var neededParts = charData.GetNextUpgradeCostParts();
			var enoughPartsToUpgrade = ownedParts >= neededParts;

			SetPartsBar(ownedParts, neededParts);

			SetUpgradePart(enoughPartsToUpgrade);

			// During an upgrade animation the ability widgets keep their current state.
			if (isUpgradeAnimationTime)
			{
				return;
			}

			var stamina = charData.GetCurrentUpgradeAbilityDuration();
			// Gain from the next upgrade, e.g. current 5 and next 6.5 gives 1.5.
			var staminaUpgradeIncrease = charData.GetNextUpgradeAbilityDuration() - charData.GetCurrentUpgradeAbilityDuration();
			// Level is 1-based here: level 1 reads Upgrades[0].
			var upgradeData = charData.Upgrades[charData.Level - 1];

			SetAbilityBar(stamina, staminaUpgradeIncrease, enoughPartsToUpgrade);
			SetAbilityDisplay(upgradeData);

			var nextUpgradeAbilityDuration = charData.GetNextUpgradeAbilityDuration();
			SetSuperAbilityDisplay(_charData);

			// The box count is the last upgrade's duration truncated, so 7.9 gives 7 boxes.
			var unlockingUpgradeData = charData.Upgrades[charData.Upgrades.Count - 1];
			abilityBar.SetBoxCount((int)(unlockingUpgradeData.Abilityduration));
		}

		/// <summary>
		/// The arrow and second duration show only while a further upgrade exists; at max level
		/// only the current duration appears.
		/// </summary>
		public void SetSuperAbilityDisplay(CSCharacterData characterData)
		{
			if (characterData.IsNextUpgradeAvailable())
			{
				superAbilityText.text = $"变身时间：{characterData.GetCurrentUpgradeAbilityDuration().ToString()}秒           {characterData.GetNextUpgradeAbilityDuration().ToString()}秒";
				superAbilityArrow.SetActive(true);
			}
			else
			{
				superAbilityText.text = $"变身时间：{characterData.GetCurrentUpgradeAbilityDuration().ToString()}秒";
				superAbilityArrow.SetActive(false);
			}
		}

		/// <summary>
		/// Disables the upgrade button and re-enables it after blockTime seconds. The delayed call
		/// ignores Time.timeScale, so it still fires at a time scale of 0.
		/// </summary>
		public void BlockTemporaryUpgrade(float blockTime) {
			upgradePart.SetUpgradeButtonState(false);
			DOVirtual
				.DelayedCall(blockTime, () => {
					upgradePart.SetUpgradeButtonState(true);
				}, true)
				.SetUpdate(true);
		}

		private void SetPartsBar(int ownedParts, int neededParts) {
			partsBar.SetData(
				charData.IsNextUpgradeAvailable(),
				charData.Unlocked,
				ownedParts,
				neededParts,
				GetPartsClicked
			);
		}

		private void SetUpgradePart(bool enoughPartsToUpgrade) {
			upgradePart.SetData(
				UpgradeCharacterClicked,
				GetPartsClicked,
				charData.Unlocked,
				charData.IsNextUpgradeAvailable(),
				enoughPartsToUpgrade,
				charData.GetNextUpgradeCostSC(),
				charData.IapData.IsIap
			);
		}

		private void SetAbilityBar(float currentAbilityDuration, float upgradeAbilityIncrease, bool enoughPartsToUpgrade) {
			abilityBar.SetData(
				charData.Ability,
				currentAbilityDuration,
				upgradeAbilityIncrease,
				enoughPartsToUpgrade,
				false
			);
		}

		private void SetAbilityDisplay(CharactersUpgradesBalancingData upgradeData) {
			abilityDisplay.SetData(
				charData.Ability,
				new CSAbilityDisplay.AbilityInfo {
					Level = charData.Level,
					Parameter = upgradeData.Abilityparameter,
					Duration = upgradeData.Abilityduration,
					ChargingTime = 0
				}
			);
		}

		/// <summary>
		/// Creates a UI-action entity asking for the shop's chests group.
		/// </summary>
		private void GetPartsClicked() {
			var uIAction = Contexts.sharedInstance.uI.CreateEntity();
			uIAction.isUIAction = true;
			uIAction.AddUIOpenShop(ShopGroupType.Chests);
		}

		/// <summary>
		/// Flags the entity for the character-select screen and attaches this character's Id as
		/// upgraded.
		/// </summary>
		private void UpgradeCharacterClicked() {
			var entity = Contexts.sharedInstance.uI.CreateEntity();
			entity.isCharacterSelectScreen = true;
			entity.AddUICharacterUpgraded(charData.Id);
		}
	}
}
