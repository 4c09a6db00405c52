/*
 * Shows an ability's description by filling the balancing data's format string with the duration
 * as {0}, the parameter as {1} and the charging time as {2}, then removing every newline
 * character.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Selrolor.MinisRun
{
	public class CSAbilityDisplay : MonoBehaviour
	{
		public struct AbilityInfo
		{
			public int Level;
			public float Parameter;
			public float Duration;
			public float ChargingTime;
		}

		#region unity fields

		[SerializeField] private TextMeshProUGUI descriptionText;

		#endregion

		#region public methods

		public void SetData(AbilitiesBalancingData balancingData, AbilityInfo info)
		{
			SetText(balancingData, info);
		}

		#endregion

		#region ui methods

		private void SetText(AbilitiesBalancingData balancingData, AbilityInfo info)
		{
			descriptionText.text = string.Format(balancingData.Description, info.Duration, info.Parameter,
				info.ChargingTime).Replace("\n", string.Empty);
		}

		#endregion
	}
}
