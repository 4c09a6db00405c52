/*
 * Fills one shop section from a UI entity carrying responses. SetData picks the response that
 * matches the section's type, and each Set method passes SetEntries a callback that writes an
 * entry's price and wires its button. A tap creates a UI entity flagged ShopScreen with the chosen
 * item's component, which ShopScreenInputSystem turns into a purchase. Buttons are rewired on
 * every SetData, so repeated refreshes do not stack listeners.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// One section of the shop. Its entry buttons are filled in order from the response list of
    /// its group; a tap sends the purchase of that entry from the shop screen.
    /// </summary>
    public class ShopGroup : MonoBehaviour
    {
        [SerializeField]
        private ShopGroupType groupType;
        [SerializeField]
        private RectTransform content;
        [SerializeField]
        private Button[] entryButtons;
        [SerializeField]
        private TextMeshProUGUI[] entryPriceTexts;
        /// <summary>
        /// Scale of the content on screens with a low aspect ratio, where it would not fit.
        /// </summary>
        [SerializeField]
        private float lowAspectScale = 0.85f;

        public ShopGroupType GroupType => groupType;

        public void SetData(UIEntity parameters)
        {
            if (parameters == null)
            {
                return;
            }

            // NotDefined, or any other type, falls through and nothing is set.
            switch (groupType)
            {
                case ShopGroupType.Chests:
                    if (parameters.hasUIChestListResponse)
                    {
                        SetChests(parameters.uIChestListResponse.ChestDataList);
                    }
                    if (parameters.hasUIFreeChestResponse)
                    {
                        // The search includes inactive children, so the free chest view is found
                        // even while it is hidden; the view reads the whole entity itself.
                        GetComponentInChildren<FreeChestView>(true).SetData(parameters);
                    }
                    break;
                case ShopGroupType.SoftCurrency:
                    if (parameters.hasUIShopSoftCurrencyPacksResponse)
                    {
                        SetSoftCurrencyPacks(parameters.uIShopSoftCurrencyPacksResponse.SoftCurrencyPacksDataList);
                    }
                    break;
                case ShopGroupType.HardCurrency:
                    if (parameters.hasUIShopIAPsListResponse)
                    {
                        SetIAPs(parameters.uIShopIAPsListResponse.IAPsDataList);
                    }
                    break;
            }
        }

        public void AdjustBasedOnAspect(bool isLowAspectRatio)
        {
            content.localScale = Vector3.one * (isLowAspectRatio ? lowAspectScale : 1f);
        }

        private void SetChests(List<ChestData> chests)
        {
            // Hidden chests are removed before indexing, so button i maps to the i-th visible
            // chest, not the i-th chest in the list.
            List<ChestData> shown = chests.FindAll(chest => chest.IsVisibleInShop);
            SetEntries(shown.Count, i =>
            {
                ChestData chest = shown[i];
                // A hard currency price above zero is shown; otherwise the soft price is. For
                // example, PriceHC 0 with PriceSC 500 shows 500.
                SetPrice(i, NumbersHelper.GetNumberSplitedBySpaces(chest.PriceHC > 0 ? chest.PriceHC : chest.PriceSC));
                // The chest is captured per entry, so each button buys its own chest.
                entryButtons[i].onClick.AddListener(() => CreateShopAction().AddUIChestBought(chest.Id));
            });
        }

        private void SetSoftCurrencyPacks(List<SoftCurrencyPacksData> packs)
        {
            SetEntries(packs.Count, i =>
            {
                SoftCurrencyPacksData pack = packs[i];
                // The button's own transform travels with the purchase as its origin.
                RectTransform origin = (RectTransform) entryButtons[i].transform;
                SetPrice(i, NumbersHelper.GetNumberSplitedBySpaces(pack.Price));
                entryButtons[i].onClick.AddListener(() => CreateShopAction().AddUISoftCurrencyPackBought(pack.Id, origin));
            });
        }

        private void SetIAPs(List<IAPsData> iaps)
        {
            SetEntries(iaps.Count, i =>
            {
                IAPsData iap = iaps[i];
                RectTransform origin = (RectTransform) entryButtons[i].transform;
                // IAP prices are already strings from the store and are shown unchanged.
                SetPrice(i, iap.Price);
                entryButtons[i].onClick.AddListener(() => CreateShopAction().AddUIIAPBought(iap.Id, origin, iap.ProductId));
            });
        }

        /// <summary>
        /// Buttons past the data are hidden, and data past the buttons is not shown.
        /// </summary>
        private void SetEntries(int count, System.Action<int> setEntry)
        {
            for (int i = 0; i < entryButtons.Length; i++)
            {
                // Listeners are cleared on every button, shown or hidden, so a button hidden now
                // keeps no stale purchase.
                entryButtons[i].onClick.RemoveAllListeners();
                entryButtons[i].gameObject.SetActive(i < count);
                if (i < count)
                {
                    setEntry(i);
                }
            }
        }

        private void SetPrice(int index, string price)
        {
            // There may be fewer price texts than buttons; the extra entries simply show no price.
            if (index < entryPriceTexts.Length)
            {
                entryPriceTexts[index].text = price;
            }
        }

        private UIEntity CreateShopAction()
        {
            // A fresh entity per tap; ShopScreenInputSystem marks it destroyed after handling it.
            UIEntity entity = Contexts.sharedInstance.uI.CreateEntity();
            entity.isShopScreen = true;
            return entity;
        }
    }
}
