/*
 * State-context components for in-app purchases. They cover buy requests, plus success, error and
 * fail records keyed by product id. They also cover fetch and restore requests, price, pack and
 * valid-pack data, a paid-user flag and the purchase manager holder.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class LogValvaTorIapBuyRequestComponent : Entitas.IComponent
{
    public string productId;
}

[State]
public sealed class ValvaTorIapBuyErrorComponent : Entitas.IComponent
{
    public string productId;
}

[State]
public sealed class ValvaTorIapBuyFailComponent : Entitas.IComponent
{
    public string productId;
}

[State]
public sealed class ValvaTorIapBuyRequestComponent : Entitas.IComponent
{
    public string productId;
    /// <summary>
    /// A RectTransform travels with the product id, both in the request and in the success
    /// component.
    /// </summary>
    public UnityEngine.RectTransform transform;
}

[State]
public sealed class ValvaTorIapBuySuccessComponent : Entitas.IComponent
{
    public string productId;
    public UnityEngine.RectTransform transform;
}

[State]
public sealed class ValvaTorIapItemPriceData : Entitas.IComponent
{
    /// <summary>
    /// Holds a dictionary reference. Adding entries to it does not replace the component, so no
    /// replace event fires.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> pricesDictionary;
}

[State]
public sealed class ValvaTorIapItemsFetchRequestComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorIapRestoreRequestComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorIapuPacksComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IapPacks> iapPacks;
}

[State]
public sealed class ValvaTorPaidUserComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorPurchaseManagerComponent : Entitas.IComponent
{
    public VALVATOR.VALVATORPurchaseManager Manager;
}

[State]
public sealed class ValvaTorValidIapPacksComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<ValidIapPacks> iapValidPacks;
}
