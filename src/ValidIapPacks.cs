using System;

/// <summary>
/// One product the store confirmed (VALVATORPurchaseManager.GetValidIAPProducts), with its price
/// as the store formats it.
/// </summary>
[Serializable]
public class ValidIapPacks
{
    public string id;
    public string formattedPrice;
}
