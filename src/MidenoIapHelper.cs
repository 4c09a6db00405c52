using UnityEngine;

/// <summary>
/// The Mideno purchase offers: the free revive offer, bought once and kept, and the epic chest
/// offer of the preference dialog.
/// </summary>
public static class MidenoIapHelper
{
    private const string FreeReviveOfferKey = "MidenoIap_FreeReviveOffer";
    private const string PreferenceEpicChestKey = "MidenoIap_PreferenceEpicChest";

    /// <summary>
    /// Set once the owned offer revived the player; an owned offer revives only once.
    /// </summary>
    public static bool FreeReviveOfferTriggered { get; set; }

    /// <summary>
    /// Set once the offer was proposed, so it is not proposed again.
    /// </summary>
    public static bool FreeReviveOfferBuyTriggered { get; set; }

    public static bool alreadyBuyFreeReviveOffer
    {
        get { return PlayerPrefs.GetInt(FreeReviveOfferKey, 0) == 1; }
    }

    /// <summary>
    /// The offer can be bought while it is not owned and the store priced its product.
    /// </summary>
    public static bool CanBuyFreeReviveOffer
    {
        get { return !alreadyBuyFreeReviveOffer && TTCR_Util.IsProduceIdValid(ReviveOfferDlgState.produceID); }
    }

    public static void BuyFreeReviveOffer()
    {
        PlayerPrefs.SetInt(FreeReviveOfferKey, 1);
        PlayerPrefs.Save();
    }

    public static void BuyPreferenceEpicChest()
    {
        PlayerPrefs.SetInt(PreferenceEpicChestKey, PlayerPrefs.GetInt(PreferenceEpicChestKey, 0) + 1);
        PlayerPrefs.Save();
    }
}
