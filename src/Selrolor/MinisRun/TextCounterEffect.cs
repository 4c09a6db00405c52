/*
 * Shows a CounterEffect's CurrentCount in a TextMeshPro label, formatted by
 * NumbersHelper.GetNumberSplitedBySpaces. The label is refreshed on each change and whenever the
 * component is enabled.
 */
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class TextCounterEffect : CounterEffect
    {
        [SerializeField] private TextMeshProUGUI text;

        protected override void Changing()
        {
            if (text != null)
            {
                text.text = NumbersHelper.GetNumberSplitedBySpaces(CurrentCount);
            }

            base.Changing();
        }

        protected virtual void OnEnable()
        {
            if (text == null)
            {
                text = GetComponent<TextMeshProUGUI>();
            }

            // With no label found, the component disables itself and skips Start.
            if (text == null)
            {
                enabled = false;
                return;
            }

            Start();
            text.text = NumbersHelper.GetNumberSplitedBySpaces(CurrentCount);
        }
    }
}
