/*
 * Fills an ability popup with the title, description and icon of a character's or companion's
 * ability at its current level. SetData checks the UI entity for a character response first and a
 * companion response second, reads the upgrade entry for the current level and hands its numbers
 * to RefreshUI. RefreshUI builds the title, asks GetAbilityParams for highlighted values, and
 * inserts them into the ability description. When no values apply, it shows the description as it
 * is.
 */
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
	public class AbilityPopup : BaseScreen {

		[SerializeField, Header("Ability Popup")]
		TextMeshProUGUI Title;
		
		[SerializeField]
		TextMeshProUGUI Description;
		
		[SerializeField]
		Image Icon;
		
		public override ScreenId Id => ScreenId.AbilityPopup;

		public override void SetData(UIEntity parameters) {
            base.SetData(parameters);

			if (null != parameters) {

				if (parameters.hasUICharSingleResponse) {
					var character = parameters.uICharSingleResponse.CharData;
                    // Upgrades is indexed from zero while Level starts at one, so Level 3 reads
                    // Upgrades[2]; a Level of 0 or one past the list's end throws.
                    var descriptionSOMTP = character.Upgrades[character.Level - 1];
                    RefreshUI(character.Level, 
                            character.Ability, 
                            descriptionSOMTP.Abilityparameter, 
                            descriptionSOMTP.Abilityduration, 
                            0);
				} else if (parameters.hasUICompSingleResponse) {
					var companion = parameters.uICompSingleResponse.CompData;
                    // Same level-to-index rule as for characters, but companions also pass their
                    // charge time, which characters replace with 0.
                    var descriptionSOMTP = companion.Upgrades[companion.Level - 1];
                    RefreshUI(companion.Level, 
                            companion.Ability, 
                            descriptionSOMTP.Abilityparameter, 
                            descriptionSOMTP.Abilityduration, 
                            descriptionSOMTP.Abilitychargetime);
				}
			}
		}

		private void RefreshUI(int level, AbilitiesBalancingData ability, float abilityParameter, float abilityDuration, float abilityChargingTime) {
			Title.text = ScriptLocalization.general_level + " " + level + " " + ability.Name;
			
			var param = GetAbilityParams(ability, abilityParameter, abilityDuration, abilityChargingTime);
			// string.Format fills the description's {0} placeholder, and {1} for DragonBlast, with
			// the array entries in order.
			Description.text = (param == null) ? ability.Description : string.Format(ability.Description, param);
			
			Icon.sprite = SettingsService.GetSetting<AbilityAssetsSettings>().GetSprite(ability.Assetname);
		}

        /// <summary>
        /// Returns the values to insert as TextMeshPro rich-text strings coloured orange, or null
        /// for any ability type not listed, which tells RefreshUI to skip formatting.
        /// </summary>
        object[] GetAbilityParams(AbilitiesBalancingData ability, float abilityParameter, float abilityDuration, float abilityChargingTime) {
            string formattedString;
            switch (ability.ABILITYTYPE) {
                case AbilityType.FasterMovement:
                    // The parameter is a multiplier: 1.25 gives (0.25 * 100) = 25, shown as "25%".
                    int p1 = Mathf.RoundToInt((abilityParameter - 1) * 100);
                    formattedString = "<color=orange>" + p1 + "%</color>";
                    return new string[] { formattedString };
                case AbilityType.UpgradeScore:
                case AbilityType.MagnetoBen:
                case AbilityType.Speedup:
                case AbilityType.CreateStamina:
                case AbilityType.CreatePowerup:
                case AbilityType.CreateSpeedup:
                case AbilityType.PoliceCarTom:
                case AbilityType.GiantSpeedup:
                case AbilityType.Shield:
                    // These types show only the charge time, to one decimal through "N1" in the
                    // current culture, so 12 becomes "12.0".
                    formattedString = "<color=orange>" + abilityChargingTime.ToString("N1") + "</color>";
                    return new string[] { formattedString };
                case AbilityType.Revive:
                    // Here the parameter is a fraction: 0.5 gives 50, shown as "50%".
                    int p2 = Mathf.RoundToInt(abilityParameter * 100);
                    formattedString = "<color=orange>" + p2 + "%</color>";
                    return new string[] { formattedString };
                case AbilityType.DragonBlast:
                    // DragonBlast supplies two values, duration as {0} and charge time as {1}, so
                    // its description needs both placeholders.
                    string abilityDurationString = "<color=orange>" + abilityDuration.ToString("N1") + "</color>";;
                    string abilityChargingTimeString = "<color=orange>" + abilityChargingTime.ToString("N1") + "</color>";;
                    return new string[] { abilityDurationString, abilityChargingTimeString};
                default:
                    return null;
            }
        }
    }
}
