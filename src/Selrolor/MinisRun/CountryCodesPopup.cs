/*
 * Shows a scrollable list of country codes, each as a button labeled by its translated name and
 * sorted by that name. The list is built on the first showing only; every showing then scrolls it
 * so the saved selection sits near the middle. A tap records the choice as two state entities and
 * closes the popup. Hiding the popup, by any route, reopens the privacy and legal popup.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using I2.Loc;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class CountryCodesPopup : BasePopupScreen {
        [SerializeField] private Button codeButton;
        [SerializeField] private RectTransform contentRectTransform;
        [SerializeField] private VerticalLayoutGroup layoutGroup;
        [SerializeField] private RectTransform contentScrollTransform;

        /// <summary>
        /// Guards CreateCountryCodeLayout so later showings reuse the buttons already built instead
        /// of adding duplicates.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Buttons in layout order; PositionCountryCode reads them to sum row heights up to the
        /// selected one.
        /// </summary>
        private List<CountryCodeItem> codesList = new List<CountryCodeItem>();

        private readonly string countryCodePrefix = "country_code_";

        public override ScreenId Id {
            get { return ScreenId.CountryCodesPopup; }
        }

        private StateContext stateContext {
            get { return Contexts.sharedInstance.state; }
        }

        public override void SetVisible(bool visible) {
            base.SetVisible(visible);

            if(!visible) {
                UIExtensions.OpenDialog<PrivacyAndLegalPopup>(uiContext, true);
                return;
            }

            if(!isInitialized) {
                isInitialized = true;
                CreateCountryCodeLayout();
            }

            PositionCountryCode();
        }

        private void CreateCountryCodeLayout() {
            Dictionary<string, string> codesDictionary = GetSortedCountryCodesDictionary();
            List<string> codes = codesDictionary.Keys.ToList();

            for(int i = 0; i < codes.Count; i++) {
                string code = codes[i];
                // Clones the template button under the content rect; SetActive(true) makes each
                // clone visible whatever the template's own active state.
                Button codeItem = Instantiate(codeButton, contentRectTransform, false);
                codeItem.gameObject.SetActive(true);
                CountryCodeItem codeComponent = codeItem.GetComponent<CountryCodeItem>();
                codeComponent.SetText(code, codesDictionary[code]);
                // code is declared inside the loop body, so each listener captures its own value
                // rather than the last one.
                codeItem.onClick.AddListener(() => SetCountryCode(code));
                codesList.Add(codeComponent);
            }
            // Forces layout now so row rects have real heights when PositionCountryCode measures
            // them in the same SetVisible call.
            LayoutRebuilder.ForceRebuildLayoutImmediate(contentRectTransform);
        }

        private void SetCountryCode(string code) {
            // One entity carries the selection itself; the second is a named string entity,
            // flagged isSavedData, that holds the same code under "countryCodeSendKey".
            var stateEntity = stateContext.CreateEntity();
            stateEntity.AddValvaTorSelectCountryCode(code);
            var e = stateContext.CreateEntity();
            e.AddName("countryCodeSendKey");
            e.AddStringData(code);
            e.isSavedData = true;
            UIExtensions.CloseDialog(uiContext, this);
        }

        private void PositionCountryCode() {
            float offset = 0f;
            string selectedCountryCode = GetSelectedCountryCode();

            // With nothing selected, the list snaps to its top with no animation.
            if(string.IsNullOrEmpty(selectedCountryCode)) {
                contentRectTransform.localPosition = new Vector2(contentRectTransform.localPosition.x, 0f);
            } else {
                foreach(var codeComponent in codesList) {
                    if(codeComponent.countryCode == selectedCountryCode) {
                        // The offset is the sum of row height plus spacing for each row above the
                        // match, minus half the viewport less half a row and one spacing. With
                        // rows 50 high, spacing 10, a 400 viewport and the third row selected,
                        // this gives 2 × 60 = 120, then 120 − (200 − 25 − 10) = −45. If no row
                        // matches, the sum over all rows is used.
                        offset -= contentScrollTransform.rect.height / 2f - ((RectTransform) codeComponent.transform).rect.height / 2f - layoutGroup.spacing;
                        break;
                    } else {
                        offset += ((RectTransform) codeComponent.transform).rect.height + layoutGroup.spacing;
                    }
                }

                Vector2 pos = new Vector2(contentRectTransform.localPosition.x, offset);
                // SetUpdate(true) makes the one-second move run on unscaled time, so it still
                // animates when Time.timeScale is zero.
                contentRectTransform.DOLocalMove(pos, 1f).SetUpdate(true);
            }
        }

        private Dictionary<string, string> GetSortedCountryCodesDictionary() {
            var sortedDictionary = new Dictionary<string, string>();

            // Without that entity the dictionary stays empty and the popup shows no buttons.
            if(stateContext.valvaTorEntity == null) {
                return sortedDictionary;
            }

            List<string> codes = stateContext.valvaTorEntity.valvaTorCountryCodes.codes;
            foreach(string code in codes) {
                // Each name is the translation of "country_code_" plus the code; a code listed
                // twice makes Add throw.
                sortedDictionary.Add(code, LocalizationManager.GetTranslation(countryCodePrefix + code));
            }

            // Ordered by translated name, not by code.
            return sortedDictionary.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
        }

        private string GetSelectedCountryCode() {
            StateEntity countryCodeEntity = Contexts.sharedInstance.state
                .GetEntitiesWithName("countryCodeKey")
                .SingleEntity();

            // Reads the "countryCodeKey" entity; a missing entity or missing string data counts as
            // no selection.
            return (countryCodeEntity != null && countryCodeEntity.hasStringData) ? countryCodeEntity.stringData.Value : string.Empty;
        }
    }
}
