using System;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The premium side of a selection card, shown while an item sold for money is still locked:
    /// its premium view, name and the bundle it comes in.
    /// </summary>
    [Serializable]
    public class PremiumItemCard
    {
        [SerializeField] protected GameObject premiumContainer;
        [SerializeField] protected RectTransform itemHolder;
        [SerializeField] protected TextMeshProUGUI nameText;
        [SerializeField] protected BundlePremiumView bundleView;

        /// <summary>
        /// The item's premium view, made from its prefab; null until created.
        /// </summary>
        protected RectTransform premiumObject;

        public void SetName(string name)
        {
            nameText.text = name;
        }

        public void SetState(bool visible)
        {
            premiumContainer.SetActive(visible);
        }

        protected void CreateItem(RectTransform itemPrefab)
        {
            if (itemPrefab == null)
            {
                return;
            }

            premiumObject = UnityEngine.Object.Instantiate(itemPrefab, itemHolder);
            premiumObject.localScale = Vector3.one;
            premiumObject.localPosition = Vector3.zero;
        }

        protected void InitPremiumView(IapPacks iapPack, CSSpecialOfferData specialOfferData)
        {
            bundleView.Init(iapPack, specialOfferData);
        }
    }
}
