/*
 * Builds a character's premium card: requests its premium UI asset asynchronously into CreateItem
 * and sets the bundle view from the character's IAP data.
 */
using System;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class PremiumCharCard : PremiumItemCard
    {
        public void CreateCharacter(int characterId, CSCharacterData charData)
        {
            if (premiumObject != null)
                return;

            UIExtensions.GetCharacterPremiumUIAssetAsync(Contexts.sharedInstance.uI, characterId, CreateItem);

            InitPremiumView(charData.IapData.IapPack, charData.IapData.SpecialOfferData);
        }
    }
}
