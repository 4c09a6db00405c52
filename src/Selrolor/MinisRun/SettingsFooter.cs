using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Selrolor.MinisRun {
    public class SettingsFooter : MonoBehaviour, IPointerDownHandler {

        /// <summary>
        /// Values follow the link order in the non-China text: app_name is 0, outfit is 1, others
        /// is 2.
        /// </summary>
        public enum SettingsFooterHyperlink {
            App_Name,
            Outfit_Copyright,
            Others_Copyright
        };

        [SerializeField] private TextMeshProUGUI footerText;

        void OnEnable() {
            if(ChinaHelper.IsChinaBuild()) {
                StringBuilder footerString = new StringBuilder();

                footerString.Append("<link=\"app_name\">");
                footerString.Append(I2.Loc.ScriptLocalization.application_name);
                footerString.Append("</link> ");

                footerString.Append(" ");
                footerString.Append(I2.Loc.ScriptLocalization.copyright_outfit_name);
                footerString.Append(I2.Loc.ScriptLocalization.rights_reserved);
                footerString.Append(" & ");
                footerString.Append(I2.Loc.ScriptLocalization.copyright_others);

                footerText.text = footerString.ToString();
            } else {
                StringBuilder footerString = new StringBuilder();

                footerString.Append("<link=\"app_name\">");
                footerString.Append(I2.Loc.ScriptLocalization.application_name);
                footerString.Append("</link> ");

                // The ValvaTor manager must exist when the footer is enabled outside China builds.
                footerString.Append(Contexts.sharedInstance.state.valvaTorEntity.valvaTorManager.Manager.AppVersion);
                footerString.Append(" ");
                footerString.Append(I2.Loc.ScriptLocalization.copyright_term);
                footerString.Append(" <link=\"outfit\"><u>");
                footerString.Append(I2.Loc.ScriptLocalization.copyright_outfit_name);
                footerString.Append("</u></link> & <link=\"others\"><u>");
                footerString.Append(I2.Loc.ScriptLocalization.copyright_others);
                footerString.Append("</u></link>. ");
                footerString.Append(I2.Loc.ScriptLocalization.rights_reserved);

                footerText.text = footerString.ToString();
            }
        }

        public void OnPointerDown(PointerEventData eventData) {
            // Uses the mouse position rather than the event's position, and the main camera; a
            // miss returns -1.
            int linkId = TMP_TextUtilities.FindIntersectingLink(footerText, Input.mousePosition, Camera.main);
            if(linkId == -1) {
                return;
            }
            // The link's index in the text, not its id string, picks the enum value, so a tap on
            // the second link gives Outfit_Copyright.
            SettingsFooterHyperlink settingsFooterHyperlink = (SettingsFooterHyperlink) linkId;

            UIEntity openHyperlink = Contexts.sharedInstance.uI.CreateEntity();
            openHyperlink.isUIAction = true;
            openHyperlink.AddUISettingsFooterPress(settingsFooterHyperlink);
        }
    }
}
