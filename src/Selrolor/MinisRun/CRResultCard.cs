/*
 * One slot in the result list. Show binds a reward card and writes the amount as "x{amount}". The
 * upgrade button and arrow appear only when a callback is given and the UpgradeCharacter tutorial
 * level is passed. In info mode the button, arrow and amount text are hidden whatever else
 * applies. Each time the slot is enabled, the card object bound earlier is destroyed.
 */
using System;
using QuickEngine.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    public class CRResultCard : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI amountText;
        [SerializeField] private Button upgardeButton;
        [SerializeField] private GameObject upgradeArrow;

        private CRRewardCard cardObject;

        public CRRewardCard RewardCard => cardObject;

        public void Show(CRRewardCard card, int amount, Action upgradeButtonCallback, bool isInfo)
        {
            cardObject = card;
            amountText.text = $"x{amount}";

            if (upgradeButtonCallback != null && TutorialHelpers.IsTutorialLevelPassed(TutorialOutgameLevel.UpgradeCharacter))
            {
                upgradeArrow.gameObject.SetActive(true);
                upgardeButton.gameObject.SetActive(true);
                
                // Clearing first means repeated Show calls on the same slot never fire an old
                // callback alongside the new one.
                upgardeButton.onClick.RemoveAllListeners();
                upgardeButton.onClick.AddListener(() => { upgradeButtonCallback(); });
            }
            else
            {
                upgradeArrow.gameObject.SetActive(false);
                upgardeButton.gameObject.SetActive(false);
            }
            
            // Checked after the callback branch so that info mode overrides it.
            if (isInfo)
            {
                upgradeArrow.gameObject.SetActive(false);
                upgardeButton.gameObject.SetActive(false);
                
                amountText.text = String.Empty;
            }
        }

        /// <summary>
        /// Sets the preferred size to 220 by 285 and scales the upgrade button to 0.8. Needs a
        /// LayoutElement on this GameObject.
        /// </summary>
        public void AdjustForLowAspect()
        {
            var itemLayout = GetComponent<LayoutElement>();
            itemLayout.preferredWidth = 220f;
            itemLayout.preferredHeight = 285f;
            
            upgardeButton.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }

        private void OnEnable()
        {
            if (cardObject == null) 
                return;

            Destroy(cardObject.gameObject);
        }
    }
}
