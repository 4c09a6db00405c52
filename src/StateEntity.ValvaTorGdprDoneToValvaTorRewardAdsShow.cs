public sealed partial class StateEntity : Entitas.Entity, IDestroyedEntity, IO7SdkCallEntity {

    /// <summary>
    /// Flag property: the component's presence is the whole state, so the getter is a HasComponent
    /// test on the ValvaTorGdprDone index, and the setter adds or removes the component to match
    /// the bool it is given.
    /// </summary>
    public bool isValvaTorGdprDone {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprDone);
        }
        set {
            // Comparing with the current state first turns repeated assignments into no-ops.
            // Without this check, setting true twice would call AddComponent on an index that is
            // already filled, which Entitas rejects with an exception. Likewise, setting false on
            // an absent flag would make RemoveComponent throw.
            if (value != isValvaTorGdprDone) {
                var index = StateComponentsLookup.ValvaTorGdprDone;
                if (value) {
                    // Entitas fills this per-index pool with instances released by earlier
                    // RemoveComponent calls, so toggling the flag on and off reuses objects
                    // instead of allocating. Example: after one true, false cycle the pool holds
                    // one instance, so Count is 1 and the next true pops it, leaving Count at 0.
                    var componentPool = GetComponentPool(index);
                    // When the pool is empty, the instance held in valvaTorGdprDoneComponent is
                    // attached instead.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprDoneComponent;

                    // AddComponent raises the entity's component-added event, so groups and
                    // reactive systems matching this index see the flag in the same call.
                    AddComponent(index, component);
                } else {
                    // Because of the guard above, this runs only when the flag is set. Entitas
                    // pushes the removed instance into this index's pool, where the next true
                    // assignment finds it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The cast matches the type that AddValvaTorGdprEnableAdProvider and
    /// ReplaceValvaTorGdprEnableAdProvider create for this index. The returned object holds the
    /// providerId and isEnabled pair written by whichever of those ran last.
    /// </summary>
    public ValvaTorGdprEnableAdProviderComponent valvaTorGdprEnableAdProvider {
        get {
            // GetComponent throws when the component is absent, so callers check
            // hasValvaTorGdprEnableAdProvider first.
            return (ValvaTorGdprEnableAdProviderComponent)GetComponent(StateComponentsLookup.ValvaTorGdprEnableAdProvider);
        }
    }

    /// <summary>
    /// Presence test used to choose between the Add and Replace methods below, since Add on an
    /// index that is already filled throws.
    /// </summary>
    public bool hasValvaTorGdprEnableAdProvider {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprEnableAdProvider);
        }
    }

    /// <summary>
    /// Precondition: the component must be absent, or AddComponent throws. Both fields are filled
    /// before the component is attached, so observers notified by AddComponent see the complete
    /// pair and never a half-set one.
    /// </summary>
    public void AddValvaTorGdprEnableAdProvider(string newProviderId, bool newIsEnabled) {
        var index = StateComponentsLookup.ValvaTorGdprEnableAdProvider;
        // CreateComponent may return a pooled instance that still carries values from an earlier
        // use. The two assignments below overwrite every field that this method sets, so none of
        // that earlier data leaks through.
        var component = CreateComponent<ValvaTorGdprEnableAdProviderComponent>(index);
        component.providerId = newProviderId;
        component.isEnabled = newIsEnabled;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present, because Entitas ReplaceComponent adds the
    /// component when it is missing and swaps the instance otherwise. Example: ("ads", true)
    /// followed by ("ads", false) leaves one component whose isEnabled reads false.
    /// </summary>
    public void ReplaceValvaTorGdprEnableAdProvider(string newProviderId, bool newIsEnabled) {
        var index = StateComponentsLookup.ValvaTorGdprEnableAdProvider;
        var component = CreateComponent<ValvaTorGdprEnableAdProviderComponent>(index);
        component.providerId = newProviderId;
        component.isEnabled = newIsEnabled;
        // The existing component is never edited in place; a new instance replaces it. Entitas can
        // then pool the old object and pass both the previous and the new component to replace
        // listeners.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws here when the component is absent, so guard with
    /// hasValvaTorGdprEnableAdProvider if the state is uncertain.
    /// </summary>
    public void RemoveValvaTorGdprEnableAdProvider() {
        RemoveComponent(StateComponentsLookup.ValvaTorGdprEnableAdProvider);
    }

    /// <summary>
    /// Unwraps the component holding the VALVATOR.VALVATORGdprManager reference set by the Add or
    /// Replace methods below. Like the other typed getters in this class, it fails when nothing is
    /// stored under the index.
    /// </summary>
    public ValvaTorGdprManagerComponent valvaTorGdprManager {
        get {
            return (ValvaTorGdprManagerComponent)GetComponent(StateComponentsLookup.ValvaTorGdprManager);
        }
    }

    /// <summary>
    /// Check this before reading valvaTorGdprManager or calling AddValvaTorGdprManager, since both
    /// fail on the wrong state: the getter when the component is absent, the adder when it is
    /// present.
    /// </summary>
    public bool hasValvaTorGdprManager {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprManager);
        }
    }

    /// <summary>
    /// Call once per entity to attach the manager. Later swaps go through
    /// ReplaceValvaTorGdprManager, because a second Add on the same index throws.
    /// </summary>
    public void AddValvaTorGdprManager(VALVATOR.VALVATORGdprManager newManager) {
        var index = StateComponentsLookup.ValvaTorGdprManager;
        var component = CreateComponent<ValvaTorGdprManagerComponent>(index);
        component.manager = newManager;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the manager that is already stored still builds a new component and raises a replace
    /// notification, because nothing here compares the old and new manager.
    /// </summary>
    public void ReplaceValvaTorGdprManager(VALVATOR.VALVATORGdprManager newManager) {
        var index = StateComponentsLookup.ValvaTorGdprManager;
        var component = CreateComponent<ValvaTorGdprManagerComponent>(index);
        component.manager = newManager;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches only the wrapper component; the manager object itself is not touched by this call.
    /// </summary>
    public void RemoveValvaTorGdprManager() {
        RemoveComponent(StateComponentsLookup.ValvaTorGdprManager);
    }

    /// <summary>
    /// Same guard-then-pool flag logic as isValvaTorGdprDone, on its own index. Its fallback
    /// instance is valvaTorGdprProvidersSendRequestComponent.
    /// </summary>
    public bool isValvaTorGdprProvidersSendRequest {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprProvidersSendRequest);
        }
        set {
            if (value != isValvaTorGdprProvidersSendRequest) {
                var index = StateComponentsLookup.ValvaTorGdprProvidersSendRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // On the first true assignment the pool is empty, so the fallback field
                    // supplies the instance. After the flag has been cleared, the released
                    // instance sits in the pool and the next true assignment pops it instead.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprProvidersSendRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Setting true while already true leaves the entity untouched and raises no events; only a
    /// false-to-true change adds the component.
    /// </summary>
    public bool isValvaTorGdprRequest {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprRequest);
        }
        set {
            if (value != isValvaTorGdprRequest) {
                var index = StateComponentsLookup.ValvaTorGdprRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pool first, fallback field second: the pool is preferred whenever Count is
                    // above zero, even if the fallback instance is currently unused.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprRequestComponent;

                    AddComponent(index, component);
                } else {
                    // Only reached on a true-to-false change, so the RemoveComponent precondition,
                    // that the component exists, always holds here.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Independent flag on its own index. Setting it does not touch isValvaTorGdprShowConsentTool
    /// or any other flag in this class; systems that need them mutually exclusive must clear the
    /// others themselves.
    /// </summary>
    public bool isValvaTorGdprShowAdProvidersSelection {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprShowAdProvidersSelection);
        }
        set {
            if (value != isValvaTorGdprShowAdProvidersSelection) {
                var index = StateComponentsLookup.ValvaTorGdprShowAdProvidersSelection;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Same pooled-or-fallback choice as the other flags, using
                    // valvaTorGdprShowAdProvidersSelectionComponent when the pool is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprShowAdProvidersSelectionComponent;

                    // Adding triggers the add event once per false-to-true change. Setting the
                    // flag to true repeatedly therefore fires nothing after the first time.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag. Its setter follows the same three cases as the others: no change does
    /// nothing, true adds a pooled or fallback instance, false removes.
    /// </summary>
    public bool isValvaTorGdprShowConsentTool {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprShowConsentTool);
        }
        set {
            if (value != isValvaTorGdprShowConsentTool) {
                var index = StateComponentsLookup.ValvaTorGdprShowConsentTool;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprShowConsentToolComponent;

                    // At this point the guard has proved the component absent, so AddComponent
                    // cannot hit the duplicate-component exception.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a GDPRShowState value in its state field; it is a separate index from the
    /// isValvaTorGdprShowConsentTool flag above, so either can exist without the other.
    /// </summary>
    public ValvaTorGdprShowConsentToolTypeComponent valvaTorGdprShowConsentToolType {
        get {
            // Throws when absent, so check hasValvaTorGdprShowConsentToolType before reading state.
            return (ValvaTorGdprShowConsentToolTypeComponent)GetComponent(StateComponentsLookup.ValvaTorGdprShowConsentToolType);
        }
    }

    /// <summary>
    /// Use before AddValvaTorGdprShowConsentToolType to avoid the duplicate-add exception, or call
    /// the Replace method, which needs no check.
    /// </summary>
    public bool hasValvaTorGdprShowConsentToolType {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprShowConsentToolType);
        }
    }

    /// <summary>
    /// Precondition: no component yet on this index. The state is written before attaching, so add
    /// listeners read the final value.
    /// </summary>
    public void AddValvaTorGdprShowConsentToolType(GDPRShowState newState) {
        var index = StateComponentsLookup.ValvaTorGdprShowConsentToolType;
        var component = CreateComponent<ValvaTorGdprShowConsentToolTypeComponent>(index);
        component.state = newState;
        AddComponent(index, component);
    }

    /// <summary>
    /// Safe to call repeatedly; each call installs a new component with the given state. Example:
    /// two calls with different states leave only the second state readable through
    /// valvaTorGdprShowConsentToolType.
    /// </summary>
    public void ReplaceValvaTorGdprShowConsentToolType(GDPRShowState newState) {
        var index = StateComponentsLookup.ValvaTorGdprShowConsentToolType;
        var component = CreateComponent<ValvaTorGdprShowConsentToolTypeComponent>(index);
        component.state = newState;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when the component is absent, unlike clearing a flag property, whose setter checks
    /// first.
    /// </summary>
    public void RemoveValvaTorGdprShowConsentToolType() {
        RemoveComponent(StateComponentsLookup.ValvaTorGdprShowConsentToolType);
    }

    /// <summary>
    /// Flag setter guarded by a state comparison, so assigning the same value twice never reaches
    /// AddComponent or RemoveComponent.
    /// </summary>
    public bool isValvaTorGdprShowDecider {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprShowDecider);
        }
        set {
            if (value != isValvaTorGdprShowDecider) {
                var index = StateComponentsLookup.ValvaTorGdprShowDecider;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The fallback instance valvaTorGdprShowDeciderComponent is used only while
                    // this index's pool is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprShowDeciderComponent;

                    AddComponent(index, component);
                } else {
                    // Removal returns the instance to the pool, so the next true assignment reuses
                    // it rather than reading the fallback field.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag on the ValvaTorGdprShowFromSetting index; reading it never throws, unlike
    /// the typed getters in this class.
    /// </summary>
    public bool isValvaTorGdprShowFromSetting {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGdprShowFromSetting);
        }
        set {
            if (value != isValvaTorGdprShowFromSetting) {
                var index = StateComponentsLookup.ValvaTorGdprShowFromSetting;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pool reuse keeps repeated toggling free of new allocations once the pool
                    // holds an instance.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGdprShowFromSettingComponent;

                    // The add and remove events on this index fire only on real changes because of
                    // the comparison above.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a single gender field of type VALVATOR.VALVATORGateManager.Gender, written by the Add
    /// and Replace methods below.
    /// </summary>
    public ValvaTorGenderGateSelectedComponent valvaTorGenderGateSelected {
        get {
            // Throws if no gender has been recorded, so test hasValvaTorGenderGateSelected first.
            return (ValvaTorGenderGateSelectedComponent)GetComponent(StateComponentsLookup.ValvaTorGenderGateSelected);
        }
    }

    /// <summary>
    /// Distinguishes "no value recorded" from any recorded gender, since the enum itself is read
    /// only after this returns true.
    /// </summary>
    public bool hasValvaTorGenderGateSelected {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGenderGateSelected);
        }
    }

    /// <summary>
    /// Throws if a gender is already recorded; use ReplaceValvaTorGenderGateSelected to change an
    /// existing choice.
    /// </summary>
    public void AddValvaTorGenderGateSelected(VALVATOR.VALVATORGateManager.Gender newGender) {
        var index = StateComponentsLookup.ValvaTorGenderGateSelected;
        var component = CreateComponent<ValvaTorGenderGateSelectedComponent>(index);
        component.gender = newGender;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds when absent and swaps when present. Example: Add with one gender, then Replace with
    /// another, leaves the second one stored.
    /// </summary>
    public void ReplaceValvaTorGenderGateSelected(VALVATOR.VALVATORGateManager.Gender newGender) {
        var index = StateComponentsLookup.ValvaTorGenderGateSelected;
        var component = CreateComponent<ValvaTorGenderGateSelectedComponent>(index);
        component.gender = newGender;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the recorded choice; hasValvaTorGenderGateSelected returns false afterwards and the
    /// getter throws until a new Add.
    /// </summary>
    public void RemoveValvaTorGenderGateSelected() {
        RemoveComponent(StateComponentsLookup.ValvaTorGenderGateSelected);
    }

    /// <summary>
    /// Independent of hasValvaTorGenderGateSelected; this flag can be set or cleared regardless of
    /// whether a gender is recorded.
    /// </summary>
    public bool isValvaTorGenderGateShow {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGenderGateShow);
        }
        set {
            if (value != isValvaTorGenderGateShow) {
                var index = StateComponentsLookup.ValvaTorGenderGateShow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Same pool-then-fallback selection, with valvaTorGenderGateShowComponent as
                    // the fallback instance.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGenderGateShowComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag. Once set, it stays set until something assigns false; nothing in this
    /// class clears it automatically.
    /// </summary>
    public bool isValvaTorGridDownloaded {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorGridDownloaded);
        }
        set {
            if (value != isValvaTorGridDownloaded) {
                var index = StateComponentsLookup.ValvaTorGridDownloaded;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The fallback instance valvaTorGridDownloadedComponent is attached when the
                    // pool for this index has no entries.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorGridDownloadedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Stores a single productId. Only one component can exist per index on an entity, so at most
    /// one error product is held at a time.
    /// </summary>
    public ValvaTorIapBuyErrorComponent valvaTorIapBuyError {
        get {
            return (ValvaTorIapBuyErrorComponent)GetComponent(StateComponentsLookup.ValvaTorIapBuyError);
        }
    }

    /// <summary>
    /// Test this before the getter; it is also how callers avoid a second AddValvaTorIapBuyError
    /// throwing.
    /// </summary>
    public bool hasValvaTorIapBuyError {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapBuyError);
        }
    }

    /// <summary>
    /// Example: AddValvaTorIapBuyError("a") followed by AddValvaTorIapBuyError("b") throws on the
    /// second call. Using ReplaceValvaTorIapBuyError("b") instead leaves only "b" recorded.
    /// </summary>
    public void AddValvaTorIapBuyError(string newProductId) {
        var index = StateComponentsLookup.ValvaTorIapBuyError;
        var component = CreateComponent<ValvaTorIapBuyErrorComponent>(index);
        component.productId = newProductId;
        AddComponent(index, component);
    }

    /// <summary>
    /// The replaced instance is returned to the pool by Entitas, and listeners observe the product
    /// id change as a replace event.
    /// </summary>
    public void ReplaceValvaTorIapBuyError(string newProductId) {
        var index = StateComponentsLookup.ValvaTorIapBuyError;
        var component = CreateComponent<ValvaTorIapBuyErrorComponent>(index);
        component.productId = newProductId;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorIapBuyError() {
        RemoveComponent(StateComponentsLookup.ValvaTorIapBuyError);
    }

    /// <summary>
    /// Separate index from ValvaTorIapBuyError, so an entity can carry both a fail and an error
    /// component at once, each with its own productId.
    /// </summary>
    public ValvaTorIapBuyFailComponent valvaTorIapBuyFail {
        get {
            return (ValvaTorIapBuyFailComponent)GetComponent(StateComponentsLookup.ValvaTorIapBuyFail);
        }
    }

    public bool hasValvaTorIapBuyFail {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapBuyFail);
        }
    }

    /// <summary>
    /// Requires the component to be absent; the productId is assigned before attaching so add
    /// listeners can read it immediately.
    /// </summary>
    public void AddValvaTorIapBuyFail(string newProductId) {
        var index = StateComponentsLookup.ValvaTorIapBuyFail;
        var component = CreateComponent<ValvaTorIapBuyFailComponent>(index);
        component.productId = newProductId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Usable whether or not a fail is already recorded, since replace adds when the index is
    /// empty.
    /// </summary>
    public void ReplaceValvaTorIapBuyFail(string newProductId) {
        var index = StateComponentsLookup.ValvaTorIapBuyFail;
        var component = CreateComponent<ValvaTorIapBuyFailComponent>(index);
        component.productId = newProductId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if nothing is recorded, so check hasValvaTorIapBuyFail when the state is not known.
    /// </summary>
    public void RemoveValvaTorIapBuyFail() {
        RemoveComponent(StateComponentsLookup.ValvaTorIapBuyFail);
    }

    public ValvaTorIapBuyRequestComponent valvaTorIapBuyRequest {
        get {
            // Throws when absent, so check hasValvaTorIapBuyRequest before reading productId or
            // transform.
            return (ValvaTorIapBuyRequestComponent)GetComponent(StateComponentsLookup.ValvaTorIapBuyRequest);
        }
    }

    /// <summary>
    /// Presence test for a pending buy request; guards both the getter and
    /// AddValvaTorIapBuyRequest.
    /// </summary>
    public bool hasValvaTorIapBuyRequest {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapBuyRequest);
        }
    }

    /// <summary>
    /// Sets both productId and transform before attaching. If the instance came from the pool,
    /// these assignments overwrite both values it kept from earlier use.
    /// </summary>
    public void AddValvaTorIapBuyRequest(string newProductId, UnityEngine.RectTransform newTransform) {
        var index = StateComponentsLookup.ValvaTorIapBuyRequest;
        var component = CreateComponent<ValvaTorIapBuyRequestComponent>(index);
        component.productId = newProductId;
        component.transform = newTransform;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps the whole pair; there is no way to update only the transform while keeping
    /// the product id except by passing the old id again.
    /// </summary>
    public void ReplaceValvaTorIapBuyRequest(string newProductId, UnityEngine.RectTransform newTransform) {
        var index = StateComponentsLookup.ValvaTorIapBuyRequest;
        var component = CreateComponent<ValvaTorIapBuyRequestComponent>(index);
        component.productId = newProductId;
        component.transform = newTransform;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when no request is present; removing releases the component to this index's pool.
    /// </summary>
    public void RemoveValvaTorIapBuyRequest() {
        RemoveComponent(StateComponentsLookup.ValvaTorIapBuyRequest);
    }

    /// <summary>
    /// Same two-field shape as the buy request, on its own index, so a success and a request can
    /// exist on the entity at the same time.
    /// </summary>
    public ValvaTorIapBuySuccessComponent valvaTorIapBuySuccess {
        get {
            return (ValvaTorIapBuySuccessComponent)GetComponent(StateComponentsLookup.ValvaTorIapBuySuccess);
        }
    }

    public bool hasValvaTorIapBuySuccess {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapBuySuccess);
        }
    }

    /// <summary>
    /// Throws if a success component is already attached; prefer ReplaceValvaTorIapBuySuccess when
    /// one may exist.
    /// </summary>
    public void AddValvaTorIapBuySuccess(string newProductId, UnityEngine.RectTransform newTransform) {
        var index = StateComponentsLookup.ValvaTorIapBuySuccess;
        var component = CreateComponent<ValvaTorIapBuySuccessComponent>(index);
        component.productId = newProductId;
        component.transform = newTransform;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call builds a new component, so every replace raises a notification even when the
    /// values are unchanged.
    /// </summary>
    public void ReplaceValvaTorIapBuySuccess(string newProductId, UnityEngine.RectTransform newTransform) {
        var index = StateComponentsLookup.ValvaTorIapBuySuccess;
        var component = CreateComponent<ValvaTorIapBuySuccessComponent>(index);
        component.productId = newProductId;
        component.transform = newTransform;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorIapBuySuccess() {
        RemoveComponent(StateComponentsLookup.ValvaTorIapBuySuccess);
    }

    /// <summary>
    /// Wraps a string-to-string map held in pricesDictionary; the component type name here has no
    /// Component suffix, unlike its neighbours.
    /// </summary>
    public ValvaTorIapItemPriceData valvaTorIapItemPriceData {
        get {
            // Throws when absent, so check hasValvaTorIapItemPriceData before reading prices.
            return (ValvaTorIapItemPriceData)GetComponent(StateComponentsLookup.ValvaTorIapItemPriceData);
        }
    }

    public bool hasValvaTorIapItemPriceData {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapItemPriceData);
        }
    }

    /// <summary>
    /// Attaches the given dictionary object as pricesDictionary, so later edits made through that
    /// same object are visible through the getter without any replace event.
    /// </summary>
    public void AddValvaTorIapItemPriceData(System.Collections.Generic.Dictionary<string, string> newPricesDictionary) {
        var index = StateComponentsLookup.ValvaTorIapItemPriceData;
        var component = CreateComponent<ValvaTorIapItemPriceData>(index);
        component.pricesDictionary = newPricesDictionary;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping in a different dictionary object is what raises the replace notification; mutating
    /// the stored one does not.
    /// </summary>
    public void ReplaceValvaTorIapItemPriceData(System.Collections.Generic.Dictionary<string, string> newPricesDictionary) {
        var index = StateComponentsLookup.ValvaTorIapItemPriceData;
        var component = CreateComponent<ValvaTorIapItemPriceData>(index);
        component.pricesDictionary = newPricesDictionary;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorIapItemPriceData() {
        RemoveComponent(StateComponentsLookup.ValvaTorIapItemPriceData);
    }

    /// <summary>
    /// Presence-only flag. Assigning true while it is already set does not re-trigger add
    /// listeners, so a second fetch request cannot be signalled this way until it is cleared.
    /// </summary>
    public bool isValvaTorIapItemsFetchRequest {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapItemsFetchRequest);
        }
        set {
            if (value != isValvaTorIapItemsFetchRequest) {
                var index = StateComponentsLookup.ValvaTorIapItemsFetchRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The fallback valvaTorIapItemsFetchRequestComponent is used when the pool is
                    // empty, otherwise a pooled instance is popped.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorIapItemsFetchRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same guarded toggle; its state is independent of isValvaTorIapItemsFetchRequest.
    /// </summary>
    public bool isValvaTorIapRestoreRequest {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapRestoreRequest);
        }
        set {
            if (value != isValvaTorIapRestoreRequest) {
                var index = StateComponentsLookup.ValvaTorIapRestoreRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instance first, fallback field valvaTorIapRestoreRequestComponent
                    // second.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorIapRestoreRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a List of IapPacks in iapPacks; the getter throws when the component is absent.
    /// </summary>
    public ValvaTorIapuPacksComponent valvaTorIapuPacks {
        get {
            return (ValvaTorIapuPacksComponent)GetComponent(StateComponentsLookup.ValvaTorIapuPacks);
        }
    }

    public bool hasValvaTorIapuPacks {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorIapuPacks);
        }
    }

    /// <summary>
    /// Attaches the list object passed in; elements added to that list later are not announced as
    /// component changes.
    /// </summary>
    public void AddValvaTorIapuPacks(System.Collections.Generic.List<IapPacks> newIapPacks) {
        var index = StateComponentsLookup.ValvaTorIapuPacks;
        var component = CreateComponent<ValvaTorIapuPacksComponent>(index);
        component.iapPacks = newIapPacks;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this rather than Add when the packs may already be present, since replace also covers
    /// the empty case.
    /// </summary>
    public void ReplaceValvaTorIapuPacks(System.Collections.Generic.List<IapPacks> newIapPacks) {
        var index = StateComponentsLookup.ValvaTorIapuPacks;
        var component = CreateComponent<ValvaTorIapuPacksComponent>(index);
        component.iapPacks = newIapPacks;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorIapuPacks() {
        RemoveComponent(StateComponentsLookup.ValvaTorIapuPacks);
    }

    /// <summary>
    /// Holds two strings, screen1 and screen2, on one index, so only one pair can be pending on an
    /// entity at a time.
    /// </summary>
    public ValvaTorInterstitialAdComponent valvaTorInterstitialAd {
        get {
            return (ValvaTorInterstitialAdComponent)GetComponent(StateComponentsLookup.ValvaTorInterstitialAd);
        }
    }

    public bool hasValvaTorInterstitialAd {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorInterstitialAd);
        }
    }

    /// <summary>
    /// Throws if a pair is already present. Both strings are set before AddComponent so add
    /// listeners read a full pair.
    /// </summary>
    public void AddValvaTorInterstitialAd(string newScreen1, string newScreen2) {
        var index = StateComponentsLookup.ValvaTorInterstitialAd;
        var component = CreateComponent<ValvaTorInterstitialAdComponent>(index);
        component.screen1 = newScreen1;
        component.screen2 = newScreen2;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: Replace with ("menu", "game") over an existing ("a", "b") leaves only ("menu",
    /// "game").
    /// </summary>
    public void ReplaceValvaTorInterstitialAd(string newScreen1, string newScreen2) {
        var index = StateComponentsLookup.ValvaTorInterstitialAd;
        var component = CreateComponent<ValvaTorInterstitialAdComponent>(index);
        component.screen1 = newScreen1;
        component.screen2 = newScreen2;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorInterstitialAd() {
        RemoveComponent(StateComponentsLookup.ValvaTorInterstitialAd);
    }

    public ValvaTorInterstitialAdManagerComponent valvaTorInterstitialAdManager {
        get {
            // Throws when absent, so check hasValvaTorInterstitialAdManager first.
            return (ValvaTorInterstitialAdManagerComponent)GetComponent(StateComponentsLookup.ValvaTorInterstitialAdManager);
        }
    }

    /// <summary>
    /// Guards the getter and the Add method, which fail on an absent and on a present component
    /// respectively.
    /// </summary>
    public bool hasValvaTorInterstitialAdManager {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorInterstitialAdManager);
        }
    }

    /// <summary>
    /// Note that this component's field is Manager with a capital M, unlike the lowercase manager
    /// field on the GDPR and push components.
    /// </summary>
    public void AddValvaTorInterstitialAdManager(VALVATOR.O7ADSDK.O7ADInterstitialAdManager newManager) {
        var index = StateComponentsLookup.ValvaTorInterstitialAdManager;
        var component = CreateComponent<ValvaTorInterstitialAdManagerComponent>(index);
        component.Manager = newManager;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs a new wrapper even when the same manager object is passed again.
    /// </summary>
    public void ReplaceValvaTorInterstitialAdManager(VALVATOR.O7ADSDK.O7ADInterstitialAdManager newManager) {
        var index = StateComponentsLookup.ValvaTorInterstitialAdManager;
        var component = CreateComponent<ValvaTorInterstitialAdManagerComponent>(index);
        component.Manager = newManager;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorInterstitialAdManager() {
        RemoveComponent(StateComponentsLookup.ValvaTorInterstitialAdManager);
    }

    /// <summary>
    /// Presence-only flag with the usual guard; setting it to true only adds the component when it
    /// was absent.
    /// </summary>
    public bool isValvaTorInterstitialShown {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorInterstitialShown);
        }
        set {
            if (value != isValvaTorInterstitialShown) {
                var index = StateComponentsLookup.ValvaTorInterstitialShown;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Fallback instance valvaTorInterstitialShownComponent is used when the pool
                    // for this index is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorInterstitialShownComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a StringBuilder in stringBuilder; the getter throws if no logger component is
    /// attached.
    /// </summary>
    public ValvaTorLoggerComponent valvaTorLogger {
        get {
            return (ValvaTorLoggerComponent)GetComponent(StateComponentsLookup.ValvaTorLogger);
        }
    }

    public bool hasValvaTorLogger {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorLogger);
        }
    }

    /// <summary>
    /// Attaches the given StringBuilder object, so appends made to it elsewhere are not component
    /// changes and raise no events.
    /// </summary>
    public void AddValvaTorLogger(System.Text.StringBuilder newStringBuilder) {
        var index = StateComponentsLookup.ValvaTorLogger;
        var component = CreateComponent<ValvaTorLoggerComponent>(index);
        component.stringBuilder = newStringBuilder;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a different StringBuilder; text held by the previous one is not carried over by
    /// this method.
    /// </summary>
    public void ReplaceValvaTorLogger(System.Text.StringBuilder newStringBuilder) {
        var index = StateComponentsLookup.ValvaTorLogger;
        var component = CreateComponent<ValvaTorLoggerComponent>(index);
        component.stringBuilder = newStringBuilder;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorLogger() {
        RemoveComponent(StateComponentsLookup.ValvaTorLogger);
    }

    public ValvaTorManagerComponent valvaTorManager {
        get {
            // Throws when absent, so check hasValvaTorManager first.
            return (ValvaTorManagerComponent)GetComponent(StateComponentsLookup.ValvaTorManager);
        }
    }

    /// <summary>
    /// Check this before reading valvaTorManager, which throws on an absent component.
    /// </summary>
    public bool hasValvaTorManager {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorManager);
        }
    }

    /// <summary>
    /// Precondition: no manager component yet. Later changes go through ReplaceValvaTorManager.
    /// </summary>
    public void AddValvaTorManager(VALVATOR.VALVATORManager newManager) {
        var index = StateComponentsLookup.ValvaTorManager;
        var component = CreateComponent<ValvaTorManagerComponent>(index);
        component.Manager = newManager;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-swap: works on an entity with or without the component already present.
    /// </summary>
    public void ReplaceValvaTorManager(VALVATOR.VALVATORManager newManager) {
        var index = StateComponentsLookup.ValvaTorManager;
        var component = CreateComponent<ValvaTorManagerComponent>(index);
        component.Manager = newManager;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorManager() {
        RemoveComponent(StateComponentsLookup.ValvaTorManager);
    }

    /// <summary>
    /// Presence-only flag. Clearing it removes the component, and Entitas pools the instance for
    /// the next true assignment.
    /// </summary>
    public bool isValvaTorPaidUser {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPaidUser);
        }
        set {
            if (value != isValvaTorPaidUser) {
                var index = StateComponentsLookup.ValvaTorPaidUser;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pool pop when available, otherwise valvaTorPaidUserComponent.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorPaidUserComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a single url string; throws when no URL component is attached.
    /// </summary>
    public ValvaTorPrivacyURLComponent valvaTorPrivacyURL {
        get {
            return (ValvaTorPrivacyURLComponent)GetComponent(StateComponentsLookup.ValvaTorPrivacyURL);
        }
    }

    public bool hasValvaTorPrivacyURL {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPrivacyURL);
        }
    }

    /// <summary>
    /// Throws if a URL is already stored; ReplaceValvaTorPrivacyURL updates an existing one.
    /// </summary>
    public void AddValvaTorPrivacyURL(string newUrl) {
        var index = StateComponentsLookup.ValvaTorPrivacyURL;
        var component = CreateComponent<ValvaTorPrivacyURLComponent>(index);
        component.url = newUrl;
        AddComponent(index, component);
    }

    public void ReplaceValvaTorPrivacyURL(string newUrl) {
        var index = StateComponentsLookup.ValvaTorPrivacyURL;
        var component = CreateComponent<ValvaTorPrivacyURLComponent>(index);
        component.url = newUrl;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorPrivacyURL() {
        RemoveComponent(StateComponentsLookup.ValvaTorPrivacyURL);
    }

    /// <summary>
    /// Holds the purchase manager in a capital-M Manager field and throws when absent.
    /// </summary>
    public ValvaTorPurchaseManagerComponent valvaTorPurchaseManager {
        get {
            return (ValvaTorPurchaseManagerComponent)GetComponent(StateComponentsLookup.ValvaTorPurchaseManager);
        }
    }

    public bool hasValvaTorPurchaseManager {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPurchaseManager);
        }
    }

    /// <summary>
    /// Add once per entity; a second Add on this index throws.
    /// </summary>
    public void AddValvaTorPurchaseManager(VALVATOR.VALVATORPurchaseManager newManager) {
        var index = StateComponentsLookup.ValvaTorPurchaseManager;
        var component = CreateComponent<ValvaTorPurchaseManagerComponent>(index);
        component.Manager = newManager;
        AddComponent(index, component);
    }

    public void ReplaceValvaTorPurchaseManager(VALVATOR.VALVATORPurchaseManager newManager) {
        var index = StateComponentsLookup.ValvaTorPurchaseManager;
        var component = CreateComponent<ValvaTorPurchaseManagerComponent>(index);
        component.Manager = newManager;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorPurchaseManager() {
        RemoveComponent(StateComponentsLookup.ValvaTorPurchaseManager);
    }

    /// <summary>
    /// Guarded toggle on the ValvaTorPushManagerRegistered index; reading it never throws.
    /// </summary>
    public bool isValvaTorPushManagerRegistered {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPushManagerRegistered);
        }
        set {
            if (value != isValvaTorPushManagerRegistered) {
                var index = StateComponentsLookup.ValvaTorPushManagerRegistered;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Fallback valvaTorPushManagerRegisteredComponent is used when the pool is
                    // empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorPushManagerRegisteredComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The field here is lowercase manager, matching the GDPR manager component rather than the
    /// other managers.
    /// </summary>
    public ValvaTorPushNotificationManagerComponent valvaTorPushNotificationManager {
        get {
            return (ValvaTorPushNotificationManagerComponent)GetComponent(StateComponentsLookup.ValvaTorPushNotificationManager);
        }
    }

    public bool hasValvaTorPushNotificationManager {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPushNotificationManager);
        }
    }

    /// <summary>
    /// Attaches the push notification manager. Like the other Add methods, it throws on an index
    /// that is already filled.
    /// </summary>
    public void AddValvaTorPushNotificationManager(VALVATOR.VALVATORPushNotificationManager newManager) {
        var index = StateComponentsLookup.ValvaTorPushNotificationManager;
        var component = CreateComponent<ValvaTorPushNotificationManagerComponent>(index);
        component.manager = newManager;
        AddComponent(index, component);
    }

    public void ReplaceValvaTorPushNotificationManager(VALVATOR.VALVATORPushNotificationManager newManager) {
        var index = StateComponentsLookup.ValvaTorPushNotificationManager;
        var component = CreateComponent<ValvaTorPushNotificationManagerComponent>(index);
        component.manager = newManager;
        ReplaceComponent(index, component);
    }

    public void RemoveValvaTorPushNotificationManager() {
        RemoveComponent(StateComponentsLookup.ValvaTorPushNotificationManager);
    }

    /// <summary>
    /// Separate index from isValvaTorPushNotificationUnSubscribe; nothing here prevents both flags
    /// from being set at once.
    /// </summary>
    public bool isValvaTorPushNotificationSubscribe {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPushNotificationSubscribe);
        }
        set {
            if (value != isValvaTorPushNotificationSubscribe) {
                var index = StateComponentsLookup.ValvaTorPushNotificationSubscribe;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pool first, then valvaTorPushNotificationSubscribeComponent.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorPushNotificationSubscribeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Independent of the subscribe flag. Setting one does not clear the other, so callers decide
    /// which takes precedence.
    /// </summary>
    public bool isValvaTorPushNotificationUnSubscribe {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorPushNotificationUnSubscribe);
        }
        set {
            if (value != isValvaTorPushNotificationUnSubscribe) {
                var index = StateComponentsLookup.ValvaTorPushNotificationUnSubscribe;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorPushNotificationUnSubscribeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag; its setter follows the same no-op, add-from-pool and remove cases as
    /// every flag in this class.
    /// </summary>
    public bool isValvaTorRateMeClosed {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRateMeClosed);
        }
        set {
            if (value != isValvaTorRateMeClosed) {
                var index = StateComponentsLookup.ValvaTorRateMeClosed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRateMeClosedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Separate from the RateMe closed, dont-like, later and now flags below, each on its own
    /// index; none of the setters touches another flag.
    /// </summary>
    public bool isValvaTorRateMe {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRateMe);
        }
        set {
            if (value != isValvaTorRateMe) {
                var index = StateComponentsLookup.ValvaTorRateMe;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRateMeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Guarded toggle, so repeated true assignments raise a single add event.
    /// </summary>
    public bool isValvaTorRateMeDontLike {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRateMeDontLike);
        }
        set {
            if (value != isValvaTorRateMeDontLike) {
                var index = StateComponentsLookup.ValvaTorRateMeDontLike;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRateMeDontLikeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern; its fallback instance is valvaTorRateMeLaterComponent.
    /// </summary>
    public bool isValvaTorRateMeLater {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRateMeLater);
        }
        set {
            if (value != isValvaTorRateMeLater) {
                var index = StateComponentsLookup.ValvaTorRateMeLater;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRateMeLaterComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Assigning false when the flag is absent does nothing, because the guard skips
    /// RemoveComponent.
    /// </summary>
    public bool isValvaTorRateMeNow {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRateMeNow);
        }
        set {
            if (value != isValvaTorRateMeNow) {
                var index = StateComponentsLookup.ValvaTorRateMeNow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRateMeNowComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag on its own index. Once set it stays until assigned false, since nothing
    /// here resets it.
    /// </summary>
    public bool isValvaTorRateMeShownInSession {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRateMeShownInSession);
        }
        set {
            if (value != isValvaTorRateMeShownInSession) {
                var index = StateComponentsLookup.ValvaTorRateMeShownInSession;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRateMeShownInSessionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Guarded toggle; the fallback instance valvaTorReadyToLoadGameComponent is attached only when
    /// the pool is empty.
    /// </summary>
    public bool isValvaTorReadyToLoadGame {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorReadyToLoadGame);
        }
        set {
            if (value != isValvaTorReadyToLoadGame) {
                var index = StateComponentsLookup.ValvaTorReadyToLoadGame;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorReadyToLoadGameComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag, independent of isValvaTorRewardAdsFetchRequested; setting one does not
    /// change the other.
    /// </summary>
    public bool isValvaTorRewardAdFetched {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRewardAdFetched);
        }
        set {
            if (value != isValvaTorRewardAdFetched) {
                var index = StateComponentsLookup.ValvaTorRewardAdFetched;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRewardAdFetchedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same guarded add and remove, so a fetch request stays flagged once until it is explicitly
    /// cleared.
    /// </summary>
    public bool isValvaTorRewardAdsFetchRequested {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRewardAdsFetchRequested);
        }
        set {
            if (value != isValvaTorRewardAdsFetchRequested) {
                var index = StateComponentsLookup.ValvaTorRewardAdsFetchRequested;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRewardAdsFetchRequestedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Last flag in this part of the class, with the same three cases: an unchanged value does
    /// nothing, true pops a pooled instance or falls back to valvaTorRewardAdsShowComponent, and
    /// false removes the component into the pool.
    /// </summary>
    public bool isValvaTorRewardAdsShow {
        get {
            return HasComponent(StateComponentsLookup.ValvaTorRewardAdsShow);
        }
        set {
            if (value != isValvaTorRewardAdsShow) {
                var index = StateComponentsLookup.ValvaTorRewardAdsShow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : valvaTorRewardAdsShowComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
