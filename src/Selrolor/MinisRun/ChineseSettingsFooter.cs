using System.Text;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class ChineseSettingsFooter : MonoBehaviour {

        public enum SettingsFooterHyperlink {
            App_Name,
            Outfit_Copyright,
            Others_Copyright
        };

        [SerializeField] private TextMeshProUGUI footerText;

        void OnEnable() {
            StringBuilder footerString = new StringBuilder();

            footerString.Append(I2.Loc.ScriptLocalization.copyright_outfit_name);
            footerString.Append(I2.Loc.ScriptLocalization.rights_reserved);
            footerString.Append(" & ");
            footerString.Append(I2.Loc.ScriptLocalization.copyright_others);

            footerText.text = footerString.ToString();
        }
    }
}
