/*
 * State-context components for the ad SDK layer. They hold the banner, interstitial, rewarded and
 * video gallery manager objects. Flags mark ad stages such as loaded, shown, fetched and awarded.
 * Small data components carry a screen id, a provider id or an offer type. Flags have no fields,
 * so Entitas generates boolean is-properties for them, and each manager holder keeps one object
 * reference.
 */
using Entitas.CodeGeneration.Attributes;
using VALVATOR;
using VALVATOR.O7ADSDK;

[State]
public sealed class BannerCallbacksHandlerComponent : Entitas.IComponent
{
    public Selrolor.MinisRun.BannerCallbacksHandler Handler;
}

[State]
public sealed class BannerLoadedComponent : Entitas.IComponent { }

[State]
public sealed class BannerShownComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorAdTrackingComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorAutoNewsRequestComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorBannerAdManagerComponent : Entitas.IComponent
{
    public O7ADBannerAdManager Manager;
}

[State]
public sealed class ValvaTorBannerAdShowComponent : Entitas.IComponent
{
    public string screenId;
}

[State]
public sealed class ValvaTorCrossPromoComponent : Entitas.IComponent
{
    /// <summary>
    /// The two bools are separate, so a cross-promo request can ask for auto news, manual news,
    /// both or neither.
    /// </summary>
    public bool isAutoNews;
    public bool isManualNews;
}

[State]
public sealed class ValvaTorCrossPromoManagerComponent : Entitas.IComponent
{
    public VALVATORCrossPromoManager Manager;
}

[State]
public sealed class ValvaTorInterstitialAdComponent : Entitas.IComponent
{
    public string screen1;
    public string screen2;
}

[State]
public sealed class ValvaTorInterstitialAdManagerComponent : Entitas.IComponent
{
    public VALVATOR.O7ADSDK.O7ADInterstitialAdManager Manager;
}

[State]
public sealed class ValvaTorInterstitialShownComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRewardAdFetchedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRewardAdsFetchRequestedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRewardAdsShowComponent : Entitas.IComponent { }

/// <summary>
/// ProviderID records which provider granted the reward. The not-awarded flag carries no data.
/// </summary>
[State]
public sealed class ValvaTorRewardAwardedComponent : Entitas.IComponent
{
    public string ProviderID;
}

[State]
public sealed class ValvaTorRewardedAdManagerComponent : Entitas.IComponent
{
    public VALVATOR.O7ADSDK.O7ADRewardAdManager Manager;
}

[State]
public sealed class ValvaTorRewardNotAwardedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRewardOfferTypeComponent : Entitas.IComponent
{
    /// <summary>
    /// Holds an enum value, so changing the offer type means replacing the component.
    /// </summary>
    public ValvaTorRewardOfferType offerType;
}

[State]
public sealed class ValvaTorRewardTransactionComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorVideoGalleryManagerComponent : Entitas.IComponent
{
    public VALVATOR.O7ADVideoGalleryAdManager Manager;
}
