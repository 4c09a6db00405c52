/*
 * Resolves special offers from balancing data: an offer points to a shop IAP, and that IAP's first
 * character item gives the character whose name, IAP data and price describe the offer. It also
 * loads an offer's button prefab from Resources and starts the async load of the character's
 * premium UI preview.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public static class SpecialOffersHelper
    {
        private const string PATH = "SpecialOffers/";
        
        public static SpecialOfferData GetSpecialOfferData(int offerId)
        {
            CSCharacterData charData = GetCharDataFromOffer(offerId);
            // Price is copied from the character's IAP data, not from the offer's own IAP row.
            SpecialOfferData data = new SpecialOfferData
            {
                Id = offerId,
                IapData = charData.IapData,
                Name = charData.Name,
                Price = charData.IapData.IapProductPrice
            };
            return data; 
        }

        public static CSCharacterData GetCharDataFromOffer(int offerId)
        {
            var specialOffersBalancingData = Contexts.sharedInstance.state.balancingDataEntity.specialOffersBalancingData.Map;
            var shopIapsBalancingData = Contexts.sharedInstance.state.balancingDataEntity.shopIAPsBalancingData.Map;
            var specialOfferData = specialOffersBalancingData[offerId];
            var iapData = shopIapsBalancingData[specialOffersBalancingData[specialOfferData.Id].Iapid];

            // ITEMTYPE and Index are parallel arrays, and the position of the first Character item
            // picks the character id: types [other, Character] with Index [500, 7] give position 1
            // and character 7. First throws when the IAP has no Character item.
            int indexOfCharacterItem = Array.IndexOf(iapData.ITEMTYPE, iapData.ITEMTYPE.First(x => x == ItemType.Character));
            int charId = iapData.Index[indexOfCharacterItem];
            var charData = DataProviderHelper.GetCharData(charId);
            return charData;
        }

        public static GameObject GetButtonPrefab(int offerId)
        {
            var specialOfferDatasDictionary = Contexts.sharedInstance.state.balancingDataEntity.specialOffersBalancingData.Map;
            var offerData = specialOfferDatasDictionary[offerId];
            var name = offerData.Buttonprefabname;
            // Loads from Resources/SpecialOffers/ plus the button prefab name; the 'as' cast
            // returns null when the asset is missing or is not a GameObject.
            var path = PATH + name;
            var asset = Resources.Load(path);
            return asset as GameObject;
        }

        public static void GetShopPreviewAssetAsync(int offerId, Action<RectTransform> callback)
        {
            CSCharacterData charData = GetCharDataFromOffer(offerId);
            UIExtensions.GetCharacterPremiumUIAssetAsync(Contexts.sharedInstance.uI, charData.Id, callback);
        }
    }
}
