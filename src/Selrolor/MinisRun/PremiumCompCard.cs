/*
 * Premium part of a companion card. It loads the companion's premium UI asset asynchronously into
 * the card and sets up the purchase view from the IAP data, skipping both while premiumObject is
 * already set.
 */
using System;
using QuickEngine.Extensions;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [Serializable]
    public class PremiumCompCard : PremiumItemCard
    {
        public void CreateCompanion(int companionId, CSCompanionData compData)
        {
            if (premiumObject != null)
                return;

            UIExtensions.GetCompanionPremiumUIAssetAsync(Contexts.sharedInstance.uI, companionId, CreateItem);
            
            InitPremiumView(compData.IapData.IapPack, compData.IapData.SpecialOfferData);
        }
    }
}
