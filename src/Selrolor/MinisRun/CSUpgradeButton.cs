/*
 * Configures an upgrade button by state. While a further upgrade exists, it shows the formatted
 * cost and routes clicks to one of two events depending on whether owned coins cover the cost.
 * Otherwise it hides the button and shows the maxed label.
 */
using System;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class CSUpgradeButton : TwoStatesButton
	{
		[SerializeField]
		private TextMeshProUGUI _costText;
		[SerializeField]
		private TextMeshProUGUI _maxedLabel;

		private bool upgradeAvailable;
		
		public event Action OnUpgradePossibleClicked;
		public event Action OnUpgradeNotPossibleClicked;

		public void RefreshUpgradeButton(bool isNextUpgradeAvailable, int nextUpgradeCostSC, int ownedCoins)
		{
			if (isNextUpgradeAvailable)
			{
				_maxedLabel.gameObject.SetActive(false);
				Button.gameObject.SetActive(true);
				// Cleared first so each refresh leaves exactly one click handler.
				Button.onClick.RemoveAllListeners();

				// Equal amounts count as affordable, e.g. 500 coins for a cost of 500.
				if (ownedCoins >= nextUpgradeCostSC)
				{

					Button.onClick.AddListener(UpgradePossibleClicked);
				}
				else
				{
					Button.onClick.AddListener(UpgradeNotPossibleClicked);
				}

				_costText.text = NumbersHelper.GetNumberSplitedBySpaces(nextUpgradeCostSC);
			}
			else
			{
				Button.gameObject.SetActive(false);
				_maxedLabel.gameObject.SetActive(true);
			}
		}

		public void Disable()
		{
			SetInteractable(false);
		}

		private void UpgradePossibleClicked()
		{
			// Each event is raised only when it has a subscriber.
			if (OnUpgradePossibleClicked != null)
			{
				OnUpgradePossibleClicked();
			}
		}
		
		private void UpgradeNotPossibleClicked()
		{
			if (OnUpgradeNotPossibleClicked != null)
			{
				OnUpgradeNotPossibleClicked();
			}
		}
	}
}
