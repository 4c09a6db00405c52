/*
 * Plain serializable holder, used by the chest, that shows or hides a counter object and writes an
 * integer into its text.
 */
using System;
using QuickEngine.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class CRRewardsCounter
    {
        [SerializeField] private GameObject counterObject;
        [SerializeField] private TextMeshProUGUI counterText;

        public void Show()
        {
            counterObject.SetActive(true);
        }

        public void Hide()
        {
            counterObject.SetActive(false);
        }

        public void Update(int value)
        {
            counterText.text = value.ToString();
        }
    }
}
