/*
 * Applies an alternative RectTransform layout and text settings when ChinaHelper reports a China
 * build or the language uses a fallback font. The values are captured in the editor with the
 * take-settings context menu and can be previewed with the set-settings menu. At runtime, Start
 * applies the rect, font sizes and wrapping once.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [RequireComponent(typeof(RectTransform))]
    public class ChinaStyleSwitcher : MonoBehaviour
    {
        [SerializeField] private Vector2 anchoredPositon;
        [SerializeField] private Vector2 offsetMin;
        [SerializeField] private Vector2 offsetMax;
        [SerializeField] private Vector2 anchorMin;
        [SerializeField] private Vector2 anchorMax;
        [SerializeField] private Vector2 pivot;
        
        [SerializeField] private bool changeFontSize;
        [SerializeField] private float fontSize;
        [SerializeField] private bool changeMaxFontSize;
        [SerializeField] private float maxFontSize;
        
        [SerializeField] private bool shouldBeOneLineText;
        
        private void Start()
        {
            // This is only checked in Start, so a later language change neither applies these
            // settings nor undoes them.
            if (ChinaHelper.IsChinaBuild() || LocalizationHelper.IsFallbackFontLanguage())
            {
                SetRectSettings();
                SetFontSettings();
                SetWrapping();
            }
        }

        private void SetFontSettings()
        {
            // Each font value is written only when its flag is set, so an unused fontSize of zero
            // never reaches the text.
            if (!changeFontSize && !changeMaxFontSize)
            {
                return;
            }

            var text = GetComponent<TMP_Text>();

            if (text == null)
            {
                return;
            }

            if (changeFontSize)
            {
                text.fontSize = fontSize;
            }

            if (changeMaxFontSize)
            {
                text.fontSizeMax = maxFontSize;
            }
        }

        private void SetWrapping()
        {
            // Looks up TextMeshProUGUI rather than any TMP_Text, so wrapping only changes on
            // canvas text.
            var text = GetComponent<TextMeshProUGUI>();

            if (text != null)
            {
                text.enableWordWrapping = !shouldBeOneLineText;
            }
        }

        private void SetRectSettings()
        {
            var rect = GetComponent<RectTransform>();
            
            rect.anchoredPosition = anchoredPositon;
            rect.offsetMin = offsetMin;
            rect.offsetMax = offsetMax;
            rect.anchorMin = anchorMin;
            rect.anchorMax = anchorMax;
            rect.pivot = pivot;
        }

        [ContextMenu("Take settings from RectTransform")]
        public void TakeCurrentSettings()
        {
            // Copies the layout currently shown in the editor into the serialized fields that
            // SetRectSettings later writes back.
            var rect = GetComponent<RectTransform>();

            anchoredPositon = rect.anchoredPosition;
            offsetMin = rect.offsetMin;
            offsetMax = rect.offsetMax;
            anchorMin = rect.anchorMin;
            anchorMax = rect.anchorMax;
            pivot = rect.pivot;
        }

        [ContextMenu("Set settings to RectTransform")]
        public void SetSettings()
        {
            SetRectSettings();
        }
    }
}
