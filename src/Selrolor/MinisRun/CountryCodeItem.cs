/*
 * Holds one country code for a list button and shows its localized name; the popup compares the
 * stored code to find the selected row.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class CountryCodeItem : MonoBehaviour {
        [SerializeField] private TextMeshProUGUI codeText;

        public string countryCode = string.Empty;

        public void SetText(string code, string localtext) {
            countryCode = code;
            codeText.text = localtext;
        }
    }
}
