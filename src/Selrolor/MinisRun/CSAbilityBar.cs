/*
 * Draws an ability's duration as a row of boxes, each filled by its share of the configured
 * maximum, with an outline for the gain an upgrade would add. SetData sets the icon, name and
 * boxes in one call. Animate stores a start and a target duration and hands the box objects to the
 * inherited punch routine. Update then redraws through SetData each frame until the rounded value
 * reaches the target.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Selrolor.MinisRun
{
	public class CSAbilityBar : MexicanWaveBarBehaviour
	{
		#region  unity fields

		[SerializeField] private Image iconImage;
		[SerializeField] private List<CSBox> Boxes;
		[SerializeField] private TextMeshProUGUI abilityName;

		[SerializeField] private float countingTime;

		#endregion

		#region  fields

		/// <summary>
		/// Update passes this back into SetData, which keeps it true between frames; an outside
		/// SetData call without the flag clears it and stops the count.
		/// </summary>
		private bool isAnimated;
		private float oldValue;
		private float newValue;
		private float currentValue;
		private float timer;
		private float abilityDurationIncrease;
		private bool enoughParts;
		private AbilitiesBalancingData ability;

		#endregion

		#region  unity methods

		private void Awake()
		{
			base.Awake();
		}

		private void Update()
		{
			if (isAnimated)
			{
				timer += Time.deltaTime;
				// Mathf.Lerp clamps the parameter to 0..1, so once timer passes countingTime the
				// value equals the target and the loop ends. With old 3, new 7 and countingTime 1,
				// the bar shows 5 after 0.5 s.
				float parameter = timer / countingTime;
				currentValue = Mathf.Lerp(oldValue, newValue, parameter);
				int newIntValue = Mathf.RoundToInt(currentValue);
				SetData(ability, newIntValue, abilityDurationIncrease, enoughParts, isAnimated);
				if (newIntValue == Mathf.RoundToInt(newValue))
				{
					isAnimated = false;
				}
			}
		}

		#endregion

		#region  public methods

		public void SetBoxCount(int count)
		{
			for (int i = 0; i < Boxes.Count; i++)
			{
				Boxes[i].gameObject.SetActive(i < count);
			}
		}

		public void SetData(AbilitiesBalancingData charAbility, float currentAbilityDuration,
			float upgradeAbilityDurationIncrease, bool enoughPartsToUpgrade, bool _isAnimated = false)
		{
			ability = charAbility;
			SetIcon(charAbility.Assetname);
			SetBoxes(currentAbilityDuration, upgradeAbilityDurationIncrease, enoughPartsToUpgrade, _isAnimated);
			SetAbilityName(charAbility.Name);
		}

		#endregion

		#region  ui methods

		private void SetIcon(string assetName)
		{
			var abilityAssetsSettings = SettingsService.GetSetting<AbilityAssetsSettings>();
			var sprite = abilityAssetsSettings.GetSprite(assetName);
			iconImage.sprite = sprite;
		}

		private void SetBoxes(float currentAbilityDuration, float upgradeAbilityDurationIncrease,
			bool enoughPartsToUpgrade, bool _isAnimated = false)
		{
			var initData = Contexts.sharedInstance.state.balancingDataEntity.initConfigData;
			int maxAbilityDuration = initData.Map[EnumSettings.MaxAbilityDuration];
			// This is integer division, so a maximum of 20 over 4 boxes gives 5 per box. Take
			// current 12, increase 6 and enough parts: boxes 0 and 1 are full (12 → 7 → 2), box 2
			// gets fill 0.4 and outline 0.6, using 3 of the increase, and box 3 gets fill 0 and
			// outline 0.6.
			int singleBoxValue = maxAbilityDuration / Boxes.Count;
			float filledLeft = currentAbilityDuration;
			float outlineLeft = upgradeAbilityDurationIncrease;

			for (int i = 0; i < Boxes.Count; i++)
			{
				if (filledLeft >= singleBoxValue)
				{
					Boxes[i].SetState(1, 0);
					filledLeft -= singleBoxValue;
				}
				else
				{
					float filledAmount = filledLeft / singleBoxValue;
					float outlineAmount = 0;
					if (enoughPartsToUpgrade)
					{
						// The outline covers only what is left of the box beyond its fill and
						// carries the rest of the increase into later boxes; without enough parts,
						// no outline is drawn.
						if (outlineLeft > singleBoxValue - filledLeft)
						{
							outlineAmount = (1 - filledAmount);
							outlineLeft -= singleBoxValue - filledLeft;
						}
						else
						{
							outlineAmount = outlineLeft / singleBoxValue;
							outlineLeft = 0;
						}
					}

					Boxes[i].SetState(filledAmount, outlineAmount);
					// Every box after the first partly filled one gets zero fill.
					filledLeft = 0;
				}
			}

			isAnimated = _isAnimated;
		}

		private void SetAbilityName(string abilityName)
		{
			this.abilityName.text = abilityName;
		}

		#endregion

		#region  simple animations

		public void Animate(AbilitiesBalancingData charAbility, float oldAbilityDuration, float newAbilityDuration,
			float upgradeAbilityDurationIncrease, bool enoughPartsToUpgrade, float duration, float offset,
			float firstBarPunchStrength, float lastBarPunchStrength)
		{
			isAnimated = true;
			timer = 0;
			oldValue = currentValue = oldAbilityDuration;
			newValue = newAbilityDuration;
			abilityDurationIncrease = upgradeAbilityDurationIncrease;
			enoughParts = enoughPartsToUpgrade;
			ability = charAbility;
			var bars = Boxes.Select(box => box.gameObject).ToList();
			PunchBarsIfPossible(bars, 0, duration, offset, firstBarPunchStrength, lastBarPunchStrength);
		}

		#endregion
	}
}
