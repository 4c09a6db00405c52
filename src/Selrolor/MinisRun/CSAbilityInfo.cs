/*
 * Shows an ability's icon and name: the sprite is looked up by the data's asset name in the
 * AbilityAssetsSettings from SettingsService, and the name goes into the text field.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Selrolor.MinisRun
{
	public class CSAbilityInfo : MonoBehaviour
	{
		#region unity fields

		[SerializeField] private Image abilityIcon;
		[SerializeField] private TextMeshProUGUI abilityNameText;

		#endregion

		#region public methods

		public void SetData(AbilitiesBalancingData data)
		{
			SetIcon(data.Assetname);
			SetAbilityName(data.Name);
		}

		#endregion

		#region ui methods

		private void SetIcon(string assetName)
		{
			var abilityAssetsSettings = SettingsService.GetSetting<AbilityAssetsSettings>();
			var sprite = abilityAssetsSettings.GetSprite(assetName);
			abilityIcon.sprite = sprite;
		}

		private void SetAbilityName(string abilityName)
		{
			this.abilityNameText.text = abilityName;
		}

		#endregion
	}
}
