/*
 * Drives one card of the character carousel, which pairs a premium part with a regular part.
 * SetData pushes a character's data into both parts and then stores it as the previous data. Each
 * later call compares against that data to spot a fresh unlock or a newly gained selection. The
 * public CreateCharacter also reads it, so SetData must run first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class CharCard : MonoBehaviour
	{
		public int CharacterId
		{
			get { return charId; }
			private set { charId = value; }
		}

		[SerializeField] private PremiumCharCard PremiumPart;
		[SerializeField] private RegularCharCard RegularPart;
		[SerializeField] private Button button;
		[SerializeField] private GameObject bumEffect;
		[SerializeField] public GameObject container;

		private bool isUpgradeAnimationTime;
		private bool previouslySelected;
		private bool isSelected;
		/// <summary>
		/// -1 means no data has been set yet; PlayPremiumSound does nothing in that state.
		/// </summary>
		private int charId = -1;
		private CSCharacterData previousCharacterData;
		private CSCharacterData characterBeforeUpgrade;

		private void OnDisable()
		{
			RegularPart.OnDisable();
		}

		public void ChangeButtonListener(UnityEngine.Events.UnityAction callback)
		{
			// Clearing first keeps at most one callback; a null callback leaves the button with
			// none.
			button.onClick.RemoveAllListeners();
			if (callback == null)
				return;
			button.onClick.AddListener(callback);
		}

		public void SetData(CSCharacterData charData, bool selected, bool upgradeAnimationTime)
		{
			isSelected = selected;
			isUpgradeAnimationTime = upgradeAnimationTime;
			CharacterId = charData.Id;
			SetCharacterName(charData);
			InitItemCard(charData);
			SetPremiumCharacter(charData);
			SetSelectedCharacter(charData);
			RegularPart.SetCharacterParameters(charData, isUpgradeAnimationTime);
			ShowAnimationIfNeeded(charData);

			// These are stored only after the steps above, which read the values from the previous
			// call.
			previouslySelected = selected;
			previousCharacterData = charData;

			var bundleView = transform.Find("Container/PremiumContainer/BundleView/TimerView");
			if (bundleView != null)
			{
				bundleView.gameObject.SetActive(false);
			}

			var premiumToggle = transform.Find("Container/PremiumContainer/Toggle");
			if (premiumToggle != null)
			{
				// Both toggles show only for purchasable characters that are still locked.
				premiumToggle.gameObject.SetActive(charData.IapData.IsIap && !charData.Unlocked);
			}

			var RegularToggle = transform.Find("Container/RegularContainer/Toggle");
			if (RegularToggle != null)
			{
				RegularToggle.gameObject.SetActive(charData.IapData.IsIap && !charData.Unlocked);
			}
		}

		public void CreateCharacter()
		{
			RegularPart.CreateCharacter(previousCharacterData.Id, previousCharacterData.Unlocked);
		}

		public void RemoveCharacter()
		{
			RegularPart.RemoveCharacter();
			bumEffect.SetActive(false);
		}

		public void PlayPremiumSound()
		{
			if (CharacterId == -1)
				return;

			// Looks up the character's settings by id and requests the premium buy sound through a
			// new state entity; an empty name plays nothing.
			string soundAssetName = SettingsService.SettingsSO.CharSettings[CharacterId].Premium.BuySoundEffect;
			if (string.IsNullOrEmpty(soundAssetName))
				return;

			Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(soundAssetName);
		}

		private void SetCharacterName(CSCharacterData charData)
		{
			if (isUpgradeAnimationTime)
				return;
			// Id 7 gets a fixed premium name instead of its own, while the regular part keeps the
			// character's name.
			if (charData.Id == 7)
			{
				PremiumPart.SetName("特惠礼包");
				RegularPart.SetName(charData.Name);
			}
			else
			{
				PremiumPart.SetName(charData.Name);
				RegularPart.SetName(charData.Name);
			}
		}

		private void InitItemCard(CSCharacterData charData)
		{
			RegularPart.InitCard(charData.Unlocked, charData.Level);
		}

		private void SetPremiumCharacter(CSCharacterData characterData)
		{
			if (characterData.IapData.IsIap)
			{
				PremiumPart.CreateCharacter(characterData.Id, characterData);

				bool wasPreviouslyLocked = previousCharacterData != null && !previousCharacterData.Unlocked;
				// A purchasable character that was locked on the previous call and is unlocked now
				// gets its regular model built and RegularPart.Unlock called; otherwise both parts
				// just reflect the lock state.
				if (characterData.Unlocked && wasPreviouslyLocked)
				{
					RegularPart.CreateCharacter(characterData.Id, characterData.Unlocked);
					RegularPart.Unlock();
				}
				else
				{
					RegularPart.SetState(characterData.Unlocked, characterData.Unlocked);
					PremiumPart.SetState(!characterData.Unlocked);
				}
			}
			else
			{
				RegularPart.SetState(true, characterData.Unlocked);
				PremiumPart.SetState(false);
			}
		}

		private void SetSelectedCharacter(CSCharacterData characterData)
		{
			// SelectItem runs only when the card turns selected after an earlier call in which it
			// was not; the first call or an unchanged selection only sets the border.
			if (isSelected && previousCharacterData != null && !previouslySelected)
			{
				RegularPart.SelectItem(characterData.Id);
			}
			else
			{
				RegularPart.SetBorderState(isSelected);
			}
		}

		private void ShowAnimationIfNeeded(CSCharacterData charData)
		{
			// Passes the data from the prior call, and the regular part may change
			// isUpgradeAnimationTime through the ref.
			RegularPart.ShowUpgradeIfNeeded(charData, characterBeforeUpgrade, ref isUpgradeAnimationTime);
			characterBeforeUpgrade = charData;
		}

		private void CreateCharacter(CSCharacterData charData)
		{
			if (isUpgradeAnimationTime)
				return;
			RegularPart.CreateCharacter(CharacterId, charData.Unlocked);
		}

		public void ToggleToRegular()
		{
			RegularPart.ToggleToRegular();
		}

		public void ToggleToPremium()
		{
			RegularPart.ToggleToPremium();
		}
	}
}
