/*
 * Fills in a premium bundle's view from an IAP pack and special-offer data. Init first hides the
 * currency panel, label, glow and timer. It then shows the currency panel and a formatted amount
 * for each item named "coins" or "diamonds". Last, it shows the label, glow and countdown only
 * while the special offer is active. A null pack or null item list leaves every part hidden.
 */
using O7.Core;
using UnityEngine;
using System;
using Selrolor.MinisRun;
using TMPro;

namespace Selrolor.MinisRun
{
	[Serializable]
	public class BundlePremiumView
	{
		[SerializeField] private GameObject glow;
		[SerializeField] private GameObject labelObject;

		[SerializeField] private GameObject currencyBackground;
		[SerializeField] private TextMeshProUGUI coinsPackAmount;
		[SerializeField] private TextMeshProUGUI diamondsPackAmount;

		[SerializeField] private GameObject timerViewParent;
		[SerializeField] private CountDownTimerView timerView;

		private  IapPacks iapPack;
		public void Init(
			IapPacks _iapPack, CSSpecialOfferData specialOfferData)
		{
			iapPack = _iapPack;
			currencyBackground.SetActive(false);
			timerViewParent.SetActive(false);
			labelObject.SetActive(false);
			glow.SetActive(false);

			if (iapPack == null || iapPack.items == null)
			{
				return;
			}

			// Names are matched exactly and case-sensitively, so other items are ignored, and a
			// repeated name overwrites the earlier text.
			for (int i = 0; i < iapPack.items.Count; i++) {
				if (iapPack.items[i].name.Equals("coins")) {
					currencyBackground.SetActive (true);
					coinsPackAmount.text = "+" + NumbersHelper.GetNumberSplitedBySpaces(iapPack.items[i].amount) +
					                       " <sprite name=InlinedIcons_1>";
				} else if (iapPack.items [i].name.Equals ("diamonds")) {
					currencyBackground.SetActive (true);
					diamondsPackAmount.text = "+" + NumbersHelper.GetNumberSplitedBySpaces(iapPack.items[i].amount) +
					                          " <sprite name=InlinedIcons_0>";
				}
			}
			labelObject.SetActive(specialOfferData.IsActive);
			glow.SetActive(specialOfferData.IsActive);
			SetTimerView(specialOfferData.IsActive, specialOfferData.EndTime);
		}

		private void SetTimerView(bool visible, DateTime endTime)
		{
			// Without a timer view the parent stays hidden, as Init left it.
			if (timerView != null)
			{
				timerViewParent.SetActive(visible);
				timerView.Setup(endTime, null);
			}
		}
	}

}
