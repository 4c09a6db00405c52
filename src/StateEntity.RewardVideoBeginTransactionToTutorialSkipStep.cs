public sealed partial class StateEntity : Entitas.Entity, IDestroyedEntity, IO7SdkCallEntity {

    /// <summary>
    /// Boolean flag backed by a data-less component: the value is simply whether
    /// StateComponentsLookup.RewardVideoBeginTransaction is present on the entity. Reading calls
    /// HasComponent. Writing adds or removes the component.
    /// </summary>
    public bool isRewardVideoBeginTransaction {
        // HasComponent only tests the slot for this index, so reading the flag never creates or
        // changes a component.
        get { return HasComponent(StateComponentsLookup.RewardVideoBeginTransaction); }
        set {
            // The equality guard turns repeated writes into no-ops. Writing true when the flag is
            // already set skips AddComponent, which throws on a duplicate in Entitas. Writing
            // false when it is unset skips RemoveComponent, which throws on a missing component.
            if (value != isRewardVideoBeginTransaction) {
                var index = StateComponentsLookup.RewardVideoBeginTransaction;
                if (value) {
                    // Each component index has its own pool, filled when a component at that index
                    // is removed or replaced.
                    var componentPool = GetComponentPool(index);
                    // Prefer a pooled instance and fall back to the
                    // rewardVideoBeginTransactionComponent field when the pool is empty. Example:
                    // pool count 2 pops one and leaves 1; pool count 0 uses the field. A flag with
                    // no data can share one object this way.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : rewardVideoBeginTransactionComponent;

                    // Adding raises the entity's component-added event, so groups and reactive
                    // systems that match this flag see the entity at this point, not earlier.
                    AddComponent(index, component);
                } else {
                    // In Entitas, removing pushes the instance back onto this index's pool, which
                    // is where the next true-write in the branch above finds it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.SavedData, using the same presence-only scheme as the flag
    /// above.
    /// </summary>
    public bool isSavedData {
        get { return HasComponent(StateComponentsLookup.SavedData); }
        set {
            // Guard against duplicate add or missing remove. Setting isSavedData = false twice
            // runs RemoveComponent only once.
            if (value != isSavedData) {
                var index = StateComponentsLookup.SavedData;
                if (value) {
                    // Reuse a pooled SavedData instance when available; otherwise use
                    // savedDataComponent.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : savedDataComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.Session. The flag is true exactly while the component is
    /// attached.
    /// </summary>
    public bool isSession {
        get { return HasComponent(StateComponentsLookup.Session); }
        set {
            // Without this check, a second isSession = true would call AddComponent on an occupied
            // index and fail.
            if (value != isSession) {
                var index = StateComponentsLookup.Session;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // With an empty pool, sessionComponent is attached directly, so no new object
                    // is created.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : sessionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Typed read of the component at this index. Entitas GetComponent throws when it is absent, so
    /// test hasShopIAPsBalancingData first.
    /// </summary>
    public ShopIAPsBalancingDataComponent shopIAPsBalancingData { get { return (ShopIAPsBalancingDataComponent)GetComponent(StateComponentsLookup.ShopIAPsBalancingData); } }
    public bool hasShopIAPsBalancingData { get { return HasComponent(StateComponentsLookup.ShopIAPsBalancingData); } }

    /// <summary>
    /// CreateComponent takes a pooled instance for this index or constructs one of the given type.
    /// Map is filled, then the component is attached. The dictionary reference is stored as given,
    /// not copied, so later edits by the caller show through the component. A null map is stored
    /// without a check.
    /// </summary>
    public void AddShopIAPsBalancingData(System.Collections.Generic.Dictionary<int, ShopIAPsBalancingData> newMap) {
        var index = StateComponentsLookup.ShopIAPsBalancingData;
        var component = (ShopIAPsBalancingDataComponent)CreateComponent(index, typeof(ShopIAPsBalancingDataComponent));
        // Map is set before AddComponent so that handlers run by the add already see the new data
        // rather than a pooled instance's old map.
        component.Map = newMap;
        // Throws if the entity already has this component; use ReplaceShopIAPsBalancingData in
        // that case.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present: Entitas ReplaceComponent adds it when absent.
    /// Otherwise it swaps in this fresh instance and pools the previous one. A new instance is
    /// built instead of mutating the current one, so listeners receive distinct previous and new
    /// components.
    /// </summary>
    public void ReplaceShopIAPsBalancingData(System.Collections.Generic.Dictionary<int, ShopIAPsBalancingData> newMap) {
        var index = StateComponentsLookup.ShopIAPsBalancingData;
        var component = (ShopIAPsBalancingDataComponent)CreateComponent(index, typeof(ShopIAPsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the component is absent; check hasShopIAPsBalancingData first when unsure.
    /// </summary>
    public void RemoveShopIAPsBalancingData() {
        RemoveComponent(StateComponentsLookup.ShopIAPsBalancingData);
    }

    /// <summary>
    /// Read accessor; it fails when hasShopSoftCurrencyPacksData is false.
    /// </summary>
    public ShopSoftCurrencyPacksDataComponent shopSoftCurrencyPacksData { get { return (ShopSoftCurrencyPacksDataComponent)GetComponent(StateComponentsLookup.ShopSoftCurrencyPacksData); } }
    public bool hasShopSoftCurrencyPacksData { get { return HasComponent(StateComponentsLookup.ShopSoftCurrencyPacksData); } }

    /// <summary>
    /// Same add contract as the IAP data: the caller's int-keyed dictionary is stored by reference,
    /// and adding twice throws.
    /// </summary>
    public void AddShopSoftCurrencyPacksData(System.Collections.Generic.Dictionary<int, ShopSoftCurrencyPacksBalancingData> newMap) {
        var index = StateComponentsLookup.ShopSoftCurrencyPacksData;
        var component = (ShopSoftCurrencyPacksDataComponent)CreateComponent(index, typeof(ShopSoftCurrencyPacksDataComponent));
        // Assigned before attaching so that observers of the add read the populated map.
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to swap in a new map whether or not one is present; the replaced instance goes back
    /// to the pool.
    /// </summary>
    public void ReplaceShopSoftCurrencyPacksData(System.Collections.Generic.Dictionary<int, ShopSoftCurrencyPacksBalancingData> newMap) {
        var index = StateComponentsLookup.ShopSoftCurrencyPacksData;
        var component = (ShopSoftCurrencyPacksDataComponent)CreateComponent(index, typeof(ShopSoftCurrencyPacksDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches and pools the component; the dictionary it pointed to is left untouched.
    /// </summary>
    public void RemoveShopSoftCurrencyPacksData() {
        RemoveComponent(StateComponentsLookup.ShopSoftCurrencyPacksData);
    }

    /// <summary>
    /// Holds a single HandOptions value; check hasShowHandAciton before reading.
    /// </summary>
    public ShowHandAcitonComponent showHandAciton { get { return (ShowHandAcitonComponent)GetComponent(StateComponentsLookup.ShowHandAciton); } }
    public bool hasShowHandAciton { get { return HasComponent(StateComponentsLookup.ShowHandAciton); } }

    /// <summary>
    /// The options value is written into a pooled or new instance before the add, so a reused
    /// instance never exposes a previous Options value.
    /// </summary>
    public void AddShowHandAciton(Selrolor.MinisRun.HandOptions newOptions) {
        var index = StateComponentsLookup.ShowHandAciton;
        var component = (ShowHandAcitonComponent)CreateComponent(index, typeof(ShowHandAcitonComponent));
        component.Options = newOptions;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces any existing options with a fresh component instance; it also adds the component
    /// when none exists.
    /// </summary>
    public void ReplaceShowHandAciton(Selrolor.MinisRun.HandOptions newOptions) {
        var index = StateComponentsLookup.ShowHandAciton;
        var component = (ShowHandAcitonComponent)CreateComponent(index, typeof(ShowHandAcitonComponent));
        component.Options = newOptions;
        ReplaceComponent(index, component);
    }

    public void RemoveShowHandAciton() {
        RemoveComponent(StateComponentsLookup.ShowHandAciton);
    }

    /// <summary>
    /// Screen request with a delay; reading it while absent throws in GetComponent.
    /// </summary>
    public ShowScreenActionComponent showScreenAction { get { return (ShowScreenActionComponent)GetComponent(StateComponentsLookup.ShowScreenAction); } }
    public bool hasShowScreenAction { get { return HasComponent(StateComponentsLookup.ShowScreenAction); } }

    /// <summary>
    /// Both fields are overwritten before attaching, so a pooled instance carries nothing from its
    /// last use. The delay is stored as given with no range check, so zero or negative values reach
    /// whatever consumes it unchanged.
    /// </summary>
    public void AddShowScreenAction(ScreenId newScreenId, float newDelay) {
        var index = StateComponentsLookup.ShowScreenAction;
        var component = (ShowScreenActionComponent)CreateComponent(index, typeof(ShowScreenActionComponent));
        component.screenId = newScreenId;
        component.delay = newDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both arguments are required, so changing only the delay means passing the current screenId
    /// again, e.g. ReplaceShowScreenAction(showScreenAction.screenId, 0.5f).
    /// </summary>
    public void ReplaceShowScreenAction(ScreenId newScreenId, float newDelay) {
        var index = StateComponentsLookup.ShowScreenAction;
        var component = (ShowScreenActionComponent)CreateComponent(index, typeof(ShowScreenActionComponent));
        component.screenId = newScreenId;
        component.delay = newDelay;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no screen action is attached.
    /// </summary>
    public void RemoveShowScreenAction() {
        RemoveComponent(StateComponentsLookup.ShowScreenAction);
    }

    /// <summary>
    /// Single int amount; test hasSoftCurrnecyPrice before reading.
    /// </summary>
    public SoftCurrnecyPriceComponent softCurrnecyPrice { get { return (SoftCurrnecyPriceComponent)GetComponent(StateComponentsLookup.SoftCurrnecyPrice); } }
    public bool hasSoftCurrnecyPrice { get { return HasComponent(StateComponentsLookup.SoftCurrnecyPrice); } }

    /// <summary>
    /// The amount is stored without validation; zero or negative values are kept as passed.
    /// </summary>
    public void AddSoftCurrnecyPrice(int newAmount) {
        var index = StateComponentsLookup.SoftCurrnecyPrice;
        var component = (SoftCurrnecyPriceComponent)CreateComponent(index, typeof(SoftCurrnecyPriceComponent));
        component.Amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same amount still installs a new instance and pools the old one.
    /// </summary>
    public void ReplaceSoftCurrnecyPrice(int newAmount) {
        var index = StateComponentsLookup.SoftCurrnecyPrice;
        var component = (SoftCurrnecyPriceComponent)CreateComponent(index, typeof(SoftCurrnecyPriceComponent));
        component.Amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveSoftCurrnecyPrice() {
        RemoveComponent(StateComponentsLookup.SoftCurrnecyPrice);
    }

    /// <summary>
    /// Offer state with id, completion flag and end time; reading it when absent throws.
    /// </summary>
    public SpecialOfferComponent specialOffer { get { return (SpecialOfferComponent)GetComponent(StateComponentsLookup.SpecialOffer); } }
    public bool hasSpecialOffer { get { return HasComponent(StateComponentsLookup.SpecialOffer); } }

    /// <summary>
    /// All three fields are set before the add. EndTime is a DateTime struct, so it is copied by
    /// value; its Kind is kept as passed and not converted.
    /// </summary>
    public void AddSpecialOffer(int newId, bool newIsDone, System.DateTime newEndTime) {
        var index = StateComponentsLookup.SpecialOffer;
        var component = (SpecialOfferComponent)CreateComponent(index, typeof(SpecialOfferComponent));
        component.Id = newId;
        component.IsDone = newIsDone;
        component.EndTime = newEndTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// No partial update exists, so marking an offer done re-passes the other fields. Example:
    /// ReplaceSpecialOffer(specialOffer.Id, true, specialOffer.EndTime) keeps the id and end time
    /// and flips IsDone.
    /// </summary>
    public void ReplaceSpecialOffer(int newId, bool newIsDone, System.DateTime newEndTime) {
        var index = StateComponentsLookup.SpecialOffer;
        var component = (SpecialOfferComponent)CreateComponent(index, typeof(SpecialOfferComponent));
        component.Id = newId;
        component.IsDone = newIsDone;
        component.EndTime = newEndTime;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no special offer is attached.
    /// </summary>
    public void RemoveSpecialOffer() {
        RemoveComponent(StateComponentsLookup.SpecialOffer);
    }

    /// <summary>
    /// Int-keyed balancing map; test hasSpecialOffersBalancingData before reading.
    /// </summary>
    public SpecialOffersBalancingDataComponent specialOffersBalancingData { get { return (SpecialOffersBalancingDataComponent)GetComponent(StateComponentsLookup.SpecialOffersBalancingData); } }
    public bool hasSpecialOffersBalancingData { get { return HasComponent(StateComponentsLookup.SpecialOffersBalancingData); } }

    /// <summary>
    /// Stores the caller's dictionary itself, so mutations after this call remain visible through
    /// specialOffersBalancingData.Map.
    /// </summary>
    public void AddSpecialOffersBalancingData(System.Collections.Generic.Dictionary<int, SpecialOffersBalancingData> newMap) {
        var index = StateComponentsLookup.SpecialOffersBalancingData;
        var component = (SpecialOffersBalancingDataComponent)CreateComponent(index, typeof(SpecialOffersBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs a new component holding newMap; the previous component instance is pooled, while
    /// its dictionary is not cleared here.
    /// </summary>
    public void ReplaceSpecialOffersBalancingData(System.Collections.Generic.Dictionary<int, SpecialOffersBalancingData> newMap) {
        var index = StateComponentsLookup.SpecialOffersBalancingData;
        var component = (SpecialOffersBalancingDataComponent)CreateComponent(index, typeof(SpecialOffersBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveSpecialOffersBalancingData() {
        RemoveComponent(StateComponentsLookup.SpecialOffersBalancingData);
    }

    /// <summary>
    /// Map from StaminaSettings keys to float values; reading while absent throws.
    /// </summary>
    public StaminaSettingsBalancingDataComponent staminaSettingsBalancingData { get { return (StaminaSettingsBalancingDataComponent)GetComponent(StateComponentsLookup.StaminaSettingsBalancingData); } }
    public bool hasStaminaSettingsBalancingData { get { return HasComponent(StateComponentsLookup.StaminaSettingsBalancingData); } }

    /// <summary>
    /// The dictionary is stored by reference; keys missing from it are not filled in here.
    /// </summary>
    public void AddStaminaSettingsBalancingData(System.Collections.Generic.Dictionary<StaminaSettings, float> newMap) {
        var index = StateComponentsLookup.StaminaSettingsBalancingData;
        var component = (StaminaSettingsBalancingDataComponent)CreateComponent(index, typeof(StaminaSettingsBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Whole-map swap. Changing one setting means passing a map that still holds the others.
    /// </summary>
    public void ReplaceStaminaSettingsBalancingData(System.Collections.Generic.Dictionary<StaminaSettings, float> newMap) {
        var index = StateComponentsLookup.StaminaSettingsBalancingData;
        var component = (StaminaSettingsBalancingDataComponent)CreateComponent(index, typeof(StaminaSettingsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveStaminaSettingsBalancingData() {
        RemoveComponent(StateComponentsLookup.StaminaSettingsBalancingData);
    }

    /// <summary>
    /// Sound id string; test hasStopLoopSoundEffect before reading.
    /// </summary>
    public StopLoopSoundEffectComponent stopLoopSoundEffect { get { return (StopLoopSoundEffectComponent)GetComponent(StateComponentsLookup.StopLoopSoundEffect); } }
    public bool hasStopLoopSoundEffect { get { return HasComponent(StateComponentsLookup.StopLoopSoundEffect); } }

    /// <summary>
    /// The id is stored as passed; null or empty strings are not rejected by this method.
    /// </summary>
    public void AddStopLoopSoundEffect(string newSoundId) {
        var index = StateComponentsLookup.StopLoopSoundEffect;
        var component = (StopLoopSoundEffectComponent)CreateComponent(index, typeof(StopLoopSoundEffectComponent));
        component.SoundId = newSoundId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing adds the component when absent, so this also works as an add-or-update.
    /// </summary>
    public void ReplaceStopLoopSoundEffect(string newSoundId) {
        var index = StateComponentsLookup.StopLoopSoundEffect;
        var component = (StopLoopSoundEffectComponent)CreateComponent(index, typeof(StopLoopSoundEffectComponent));
        component.SoundId = newSoundId;
        ReplaceComponent(index, component);
    }

    public void RemoveStopLoopSoundEffect() {
        RemoveComponent(StateComponentsLookup.StopLoopSoundEffect);
    }

    /// <summary>
    /// Music id string; reading while absent throws in GetComponent.
    /// </summary>
    public StopMusicComponent stopMusic { get { return (StopMusicComponent)GetComponent(StateComponentsLookup.StopMusic); } }
    public bool hasStopMusic { get { return HasComponent(StateComponentsLookup.StopMusic); } }

    /// <summary>
    /// Throws if a StopMusic component is already attached; ReplaceStopMusic avoids that.
    /// </summary>
    public void AddStopMusic(string newMusicId) {
        var index = StateComponentsLookup.StopMusic;
        var component = (StopMusicComponent)CreateComponent(index, typeof(StopMusicComponent));
        component.MusicId = newMusicId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs a fresh instance with newMusicId and pools the previous one.
    /// </summary>
    public void ReplaceStopMusic(string newMusicId) {
        var index = StateComponentsLookup.StopMusic;
        var component = (StopMusicComponent)CreateComponent(index, typeof(StopMusicComponent));
        component.MusicId = newMusicId;
        ReplaceComponent(index, component);
    }

    public void RemoveStopMusic() {
        RemoveComponent(StateComponentsLookup.StopMusic);
    }

    /// <summary>
    /// General string payload; test hasStringData first.
    /// </summary>
    public StringDataComponent stringData { get { return (StringDataComponent)GetComponent(StateComponentsLookup.StringData); } }
    public bool hasStringData { get { return HasComponent(StateComponentsLookup.StringData); } }

    /// <summary>
    /// The value is set on the instance before attaching, so add handlers see it.
    /// </summary>
    public void AddStringData(string newValue) {
        var index = StateComponentsLookup.StringData;
        var component = (StringDataComponent)CreateComponent(index, typeof(StringDataComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-update for the string value; the old component instance returns to the pool.
    /// </summary>
    public void ReplaceStringData(string newValue) {
        var index = StateComponentsLookup.StringData;
        var component = (StringDataComponent)CreateComponent(index, typeof(StringDataComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveStringData() {
        RemoveComponent(StateComponentsLookup.StringData);
    }

    /// <summary>
    /// Presence-only flag for StateComponentsLookup.ToLoad.
    /// </summary>
    public bool isToLoad {
        get { return HasComponent(StateComponentsLookup.ToLoad); }
        set {
            // Setting true on an entity that already has ToLoad does nothing instead of throwing.
            if (value != isToLoad) {
                var index = StateComponentsLookup.ToLoad;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instance if available; otherwise the toLoadComponent field.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : toLoadComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Presence-only flag for StateComponentsLookup.ToSave. Example: isToSave = true twice adds
    /// once; the second write sees the getter return true and skips.
    /// </summary>
    public bool isToSave {
        get { return HasComponent(StateComponentsLookup.ToSave); }
        set {
            // Guard that keeps add and remove calls balanced with the actual component state.
            if (value != isToSave) {
                var index = StateComponentsLookup.ToSave;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Falls back to toSaveComponent only when no pooled instance exists.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : toSaveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionBegin, stored as component presence.
    /// </summary>
    public bool isTransactionBegin {
        get { return HasComponent(StateComponentsLookup.TransactionBegin); }
        set {
            // Without this check, re-setting the same value would throw inside AddComponent or
            // RemoveComponent.
            if (value != isTransactionBegin) {
                var index = StateComponentsLookup.TransactionBegin;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled TransactionBegin instance when one is waiting.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionBeginComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Component type TransactionCallback carrying a System.Action; check hasTransactionCallback
    /// before reading.
    /// </summary>
    public TransactionCallback transactionCallback { get { return (TransactionCallback)GetComponent(StateComponentsLookup.TransactionCallback); } }
    public bool hasTransactionCallback { get { return HasComponent(StateComponentsLookup.TransactionCallback); } }

    /// <summary>
    /// The delegate is stored as given. Nothing here invokes it or checks it for null.
    /// </summary>
    public void AddTransactionCallback(System.Action newCallback) {
        var index = StateComponentsLookup.TransactionCallback;
        var component = (TransactionCallback)CreateComponent(index, typeof(TransactionCallback));
        component.Callback = newCallback;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new delegate; the previous component is pooled.
    /// </summary>
    public void ReplaceTransactionCallback(System.Action newCallback) {
        var index = StateComponentsLookup.TransactionCallback;
        var component = (TransactionCallback)CreateComponent(index, typeof(TransactionCallback));
        component.Callback = newCallback;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaching drops the component's place on the entity; it does not call the callback.
    /// </summary>
    public void RemoveTransactionCallback() {
        RemoveComponent(StateComponentsLookup.TransactionCallback);
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionComplete.
    /// </summary>
    public bool isTransactionComplete {
        get { return HasComponent(StateComponentsLookup.TransactionComplete); }
        set {
            // The equality check prevents a duplicate add or a missing-component remove.
            if (value != isTransactionComplete) {
                var index = StateComponentsLookup.TransactionComplete;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionCompleteComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.Transaction, true while the component is present.
    /// </summary>
    public bool isTransaction {
        get { return HasComponent(StateComponentsLookup.Transaction); }
        set {
            // Writing the current value leaves the entity unchanged and raises no events.
            if (value != isTransaction) {
                var index = StateComponentsLookup.Transaction;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionGranted.
    /// </summary>
    public bool isTransactionGranted {
        get { return HasComponent(StateComponentsLookup.TransactionGranted); }
        set {
            if (value != isTransactionGranted) {
                var index = StateComponentsLookup.TransactionGranted;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Uses transactionGrantedComponent when this index's pool is empty.
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionGrantedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Component type TransactionImage holding an image name; reading it when absent throws.
    /// </summary>
    public TransactionImage transactionImage { get { return (TransactionImage)GetComponent(StateComponentsLookup.TransactionImage); } }
    public bool hasTransactionImage { get { return HasComponent(StateComponentsLookup.TransactionImage); } }

    /// <summary>
    /// The name string is stored unchanged, including null or empty values.
    /// </summary>
    public void AddTransactionImage(string newImageName) {
        var index = StateComponentsLookup.TransactionImage;
        var component = (TransactionImage)CreateComponent(index, typeof(TransactionImage));
        component.ImageName = newImageName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-update for the image name with a fresh instance.
    /// </summary>
    public void ReplaceTransactionImage(string newImageName) {
        var index = StateComponentsLookup.TransactionImage;
        var component = (TransactionImage)CreateComponent(index, typeof(TransactionImage));
        component.ImageName = newImageName;
        ReplaceComponent(index, component);
    }

    public void RemoveTransactionImage() {
        RemoveComponent(StateComponentsLookup.TransactionImage);
    }

    /// <summary>
    /// Holds a name and a content description; test hasTransactionName before reading.
    /// </summary>
    public TransactionName transactionName { get { return (TransactionName)GetComponent(StateComponentsLookup.TransactionName); } }
    public bool hasTransactionName { get { return HasComponent(StateComponentsLookup.TransactionName); } }

    /// <summary>
    /// Both strings are set before the add, so a pooled instance carries neither old value.
    /// </summary>
    public void AddTransactionName(string newName, string newContentDescription) {
        var index = StateComponentsLookup.TransactionName;
        var component = (TransactionName)CreateComponent(index, typeof(TransactionName));
        component.Name = newName;
        component.ContentDescription = newContentDescription;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing one string requires passing the other again, e.g.
    /// ReplaceTransactionName(transactionName.Name, newText).
    /// </summary>
    public void ReplaceTransactionName(string newName, string newContentDescription) {
        var index = StateComponentsLookup.TransactionName;
        var component = (TransactionName)CreateComponent(index, typeof(TransactionName));
        component.Name = newName;
        component.ContentDescription = newContentDescription;
        ReplaceComponent(index, component);
    }

    public void RemoveTransactionName() {
        RemoveComponent(StateComponentsLookup.TransactionName);
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionNotValidated.
    /// </summary>
    public bool isTransactionNotValidated {
        get { return HasComponent(StateComponentsLookup.TransactionNotValidated); }
        set {
            // Guard against adding twice or removing when absent.
            if (value != isTransactionNotValidated) {
                var index = StateComponentsLookup.TransactionNotValidated;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionNotValidatedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Unity RectTransform reference; reading it while absent throws.
    /// </summary>
    public TransactionOrigin transactionOrigin { get { return (TransactionOrigin)GetComponent(StateComponentsLookup.TransactionOrigin); } }
    public bool hasTransactionOrigin { get { return HasComponent(StateComponentsLookup.TransactionOrigin); } }

    /// <summary>
    /// Stores the reference to the Unity object without copying it. A destroyed object still held
    /// here compares equal to null under Unity's overloaded equality.
    /// </summary>
    public void AddTransactionOrigin(UnityEngine.RectTransform newOrigin) {
        var index = StateComponentsLookup.TransactionOrigin;
        var component = (TransactionOrigin)CreateComponent(index, typeof(TransactionOrigin));
        component.Origin = newOrigin;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the origin reference in a new component instance.
    /// </summary>
    public void ReplaceTransactionOrigin(UnityEngine.RectTransform newOrigin) {
        var index = StateComponentsLookup.TransactionOrigin;
        var component = (TransactionOrigin)CreateComponent(index, typeof(TransactionOrigin));
        component.Origin = newOrigin;
        ReplaceComponent(index, component);
    }

    public void RemoveTransactionOrigin() {
        RemoveComponent(StateComponentsLookup.TransactionOrigin);
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionProposeExchangeIfNeeded.
    /// </summary>
    public bool isTransactionProposeExchangeIfNeeded {
        get { return HasComponent(StateComponentsLookup.TransactionProposeExchangeIfNeeded); }
        set {
            // Setting the same value twice is a no-op, as with the other flags in this file.
            if (value != isTransactionProposeExchangeIfNeeded) {
                var index = StateComponentsLookup.TransactionProposeExchangeIfNeeded;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionProposeExchangeIfNeededComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionRequireConfirmation.
    /// </summary>
    public bool isTransactionRequireConfirmation {
        get { return HasComponent(StateComponentsLookup.TransactionRequireConfirmation); }
        set {
            if (value != isTransactionRequireConfirmation) {
                var index = StateComponentsLookup.TransactionRequireConfirmation;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionRequireConfirmationComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TransactionValidated.
    /// </summary>
    public bool isTransactionValidated {
        get { return HasComponent(StateComponentsLookup.TransactionValidated); }
        set {
            // The check keeps the pool and entity state consistent on repeated writes.
            if (value != isTransactionValidated) {
                var index = StateComponentsLookup.TransactionValidated;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : transactionValidatedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Single float duration; test hasTransitionInformation before reading.
    /// </summary>
    public TransitionInformationComponent transitionInformation { get { return (TransitionInformationComponent)GetComponent(StateComponentsLookup.TransitionInformation); } }
    public bool hasTransitionInformation { get { return HasComponent(StateComponentsLookup.TransitionInformation); } }

    /// <summary>
    /// The duration is stored as passed; no clamping of zero or negative values happens here.
    /// </summary>
    public void AddTransitionInformation(float newTransitionDuration) {
        var index = StateComponentsLookup.TransitionInformation;
        var component = (TransitionInformationComponent)CreateComponent(index, typeof(TransitionInformationComponent));
        component.TransitionDuration = newTransitionDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-update for the duration; the previous instance is pooled.
    /// </summary>
    public void ReplaceTransitionInformation(float newTransitionDuration) {
        var index = StateComponentsLookup.TransitionInformation;
        var component = (TransitionInformationComponent)CreateComponent(index, typeof(TransitionInformationComponent));
        component.TransitionDuration = newTransitionDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveTransitionInformation() {
        RemoveComponent(StateComponentsLookup.TransitionInformation);
    }

    /// <summary>
    /// Int-keyed trophy level map; reading it when absent throws.
    /// </summary>
    public TrophyLevelsBalancingDataComponent trophyLevelsBalancingData { get { return (TrophyLevelsBalancingDataComponent)GetComponent(StateComponentsLookup.TrophyLevelsBalancingData); } }
    public bool hasTrophyLevelsBalancingData { get { return HasComponent(StateComponentsLookup.TrophyLevelsBalancingData); } }

    /// <summary>
    /// The dictionary is stored by reference, and adding when already present throws.
    /// </summary>
    public void AddTrophyLevelsBalancingData(System.Collections.Generic.Dictionary<int, TrophyLevelsBalancingData> newMap) {
        var index = StateComponentsLookup.TrophyLevelsBalancingData;
        var component = (TrophyLevelsBalancingDataComponent)CreateComponent(index, typeof(TrophyLevelsBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole map object; individual entries are not merged.
    /// </summary>
    public void ReplaceTrophyLevelsBalancingData(System.Collections.Generic.Dictionary<int, TrophyLevelsBalancingData> newMap) {
        var index = StateComponentsLookup.TrophyLevelsBalancingData;
        var component = (TrophyLevelsBalancingDataComponent)CreateComponent(index, typeof(TrophyLevelsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveTrophyLevelsBalancingData() {
        RemoveComponent(StateComponentsLookup.TrophyLevelsBalancingData);
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TrophyProgression.
    /// </summary>
    public bool isTrophyProgression {
        get { return HasComponent(StateComponentsLookup.TrophyProgression); }
        set {
            // Repeated writes of the same value are skipped.
            if (value != isTrophyProgression) {
                var index = StateComponentsLookup.TrophyProgression;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : trophyProgressionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Unlocked level number; check hasTrophyProgressionUnlockedLevel first.
    /// </summary>
    public TrophyProgressionUnlockedLevelComponent trophyProgressionUnlockedLevel { get { return (TrophyProgressionUnlockedLevelComponent)GetComponent(StateComponentsLookup.TrophyProgressionUnlockedLevel); } }
    public bool hasTrophyProgressionUnlockedLevel { get { return HasComponent(StateComponentsLookup.TrophyProgressionUnlockedLevel); } }

    /// <summary>
    /// The level int is stored without range checks.
    /// </summary>
    public void AddTrophyProgressionUnlockedLevel(int newLevel) {
        var index = StateComponentsLookup.TrophyProgressionUnlockedLevel;
        var component = (TrophyProgressionUnlockedLevelComponent)CreateComponent(index, typeof(TrophyProgressionUnlockedLevelComponent));
        component.Level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a new level installs a new instance even if the level is unchanged.
    /// </summary>
    public void ReplaceTrophyProgressionUnlockedLevel(int newLevel) {
        var index = StateComponentsLookup.TrophyProgressionUnlockedLevel;
        var component = (TrophyProgressionUnlockedLevelComponent)CreateComponent(index, typeof(TrophyProgressionUnlockedLevelComponent));
        component.Level = newLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveTrophyProgressionUnlockedLevel() {
        RemoveComponent(StateComponentsLookup.TrophyProgressionUnlockedLevel);
    }

    /// <summary>
    /// Reference to a TutorialBaseStep; reading it while absent throws.
    /// </summary>
    public TutorialActiveStepComponent tutorialActiveStep { get { return (TutorialActiveStepComponent)GetComponent(StateComponentsLookup.TutorialActiveStep); } }
    public bool hasTutorialActiveStep { get { return HasComponent(StateComponentsLookup.TutorialActiveStep); } }

    /// <summary>
    /// Stores the step object by reference, so state changes on that object show through
    /// tutorialActiveStep.Step.
    /// </summary>
    public void AddTutorialActiveStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialActiveStep;
        var component = (TutorialActiveStepComponent)CreateComponent(index, typeof(TutorialActiveStepComponent));
        component.Step = newStep;
        AddComponent(index, component);
    }

    /// <summary>
    /// Points the component at a different step object using a fresh component instance.
    /// </summary>
    public void ReplaceTutorialActiveStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialActiveStep;
        var component = (TutorialActiveStepComponent)CreateComponent(index, typeof(TutorialActiveStepComponent));
        component.Step = newStep;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialActiveStep() {
        RemoveComponent(StateComponentsLookup.TutorialActiveStep);
    }

    /// <summary>
    /// Flag for StateComponentsLookup.Tutorial.
    /// </summary>
    public bool isTutorial {
        get { return HasComponent(StateComponentsLookup.Tutorial); }
        set {
            if (value != isTutorial) {
                var index = StateComponentsLookup.Tutorial;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : tutorialComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TutorialDisabled.
    /// </summary>
    public bool isTutorialDisabled {
        get { return HasComponent(StateComponentsLookup.TutorialDisabled); }
        set {
            // Writing true while already disabled does nothing.
            if (value != isTutorialDisabled) {
                var index = StateComponentsLookup.TutorialDisabled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : tutorialDisabledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Step reference for TutorialDisableStep; test hasTutorialDisableStep before reading.
    /// </summary>
    public TutorialDisableStepComponent tutorialDisableStep { get { return (TutorialDisableStepComponent)GetComponent(StateComponentsLookup.TutorialDisableStep); } }
    public bool hasTutorialDisableStep { get { return HasComponent(StateComponentsLookup.TutorialDisableStep); } }

    /// <summary>
    /// Stores the step by reference before attaching. It throws if the component is already
    /// present.
    /// </summary>
    public void AddTutorialDisableStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialDisableStep;
        var component = (TutorialDisableStepComponent)CreateComponent(index, typeof(TutorialDisableStepComponent));
        component.Step = newStep;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-update form for the disable-step reference.
    /// </summary>
    public void ReplaceTutorialDisableStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialDisableStep;
        var component = (TutorialDisableStepComponent)CreateComponent(index, typeof(TutorialDisableStepComponent));
        component.Step = newStep;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialDisableStep() {
        RemoveComponent(StateComponentsLookup.TutorialDisableStep);
    }

    /// <summary>
    /// Step reference for TutorialEnableStep; reading it while absent throws.
    /// </summary>
    public TutorialEnableStepComponent tutorialEnableStep { get { return (TutorialEnableStepComponent)GetComponent(StateComponentsLookup.TutorialEnableStep); } }
    public bool hasTutorialEnableStep { get { return HasComponent(StateComponentsLookup.TutorialEnableStep); } }

    /// <summary>
    /// The step is assigned before AddComponent so that add handlers see it.
    /// </summary>
    public void AddTutorialEnableStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialEnableStep;
        var component = (TutorialEnableStepComponent)CreateComponent(index, typeof(TutorialEnableStepComponent));
        component.Step = newStep;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the step reference, adding the component if absent.
    /// </summary>
    public void ReplaceTutorialEnableStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialEnableStep;
        var component = (TutorialEnableStepComponent)CreateComponent(index, typeof(TutorialEnableStepComponent));
        component.Step = newStep;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialEnableStep() {
        RemoveComponent(StateComponentsLookup.TutorialEnableStep);
    }

    /// <summary>
    /// Flag for StateComponentsLookup.TutorialInitialized.
    /// </summary>
    public bool isTutorialInitialized {
        get { return HasComponent(StateComponentsLookup.TutorialInitialized); }
        set {
            // Skips the add or remove when the flag already has the requested value.
            if (value != isTutorialInitialized) {
                var index = StateComponentsLookup.TutorialInitialized;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : tutorialInitializedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Map keyed by TutorialOutgameLevel; reading it when absent throws.
    /// </summary>
    public TutorialOutgameUnlockLevelsBalancingDataComponent tutorialOutgameUnlockLevelsBalancingData { get { return (TutorialOutgameUnlockLevelsBalancingDataComponent)GetComponent(StateComponentsLookup.TutorialOutgameUnlockLevelsBalancingData); } }
    public bool hasTutorialOutgameUnlockLevelsBalancingData { get { return HasComponent(StateComponentsLookup.TutorialOutgameUnlockLevelsBalancingData); } }

    /// <summary>
    /// The dictionary is stored by reference, so later edits by the caller are visible through the
    /// component.
    /// </summary>
    public void AddTutorialOutgameUnlockLevelsBalancingData(System.Collections.Generic.Dictionary<TutorialOutgameLevel, Selrolor.MinisRun.TutorialOutgameUnlockLevelData> newMap) {
        var index = StateComponentsLookup.TutorialOutgameUnlockLevelsBalancingData;
        var component = (TutorialOutgameUnlockLevelsBalancingDataComponent)CreateComponent(index, typeof(TutorialOutgameUnlockLevelsBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Whole-map replacement in a new instance; the previous instance is pooled.
    /// </summary>
    public void ReplaceTutorialOutgameUnlockLevelsBalancingData(System.Collections.Generic.Dictionary<TutorialOutgameLevel, Selrolor.MinisRun.TutorialOutgameUnlockLevelData> newMap) {
        var index = StateComponentsLookup.TutorialOutgameUnlockLevelsBalancingData;
        var component = (TutorialOutgameUnlockLevelsBalancingDataComponent)CreateComponent(index, typeof(TutorialOutgameUnlockLevelsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialOutgameUnlockLevelsBalancingData() {
        RemoveComponent(StateComponentsLookup.TutorialOutgameUnlockLevelsBalancingData);
    }

    /// <summary>
    /// Groups of tutorial steps keyed by string; test hasTutorialPossibleGroups first.
    /// </summary>
    public TutorialPossibleGroupsComponent tutorialPossibleGroups { get { return (TutorialPossibleGroupsComponent)GetComponent(StateComponentsLookup.TutorialPossibleGroups); } }
    public bool hasTutorialPossibleGroups { get { return HasComponent(StateComponentsLookup.TutorialPossibleGroups); } }

    /// <summary>
    /// The outer dictionary and each inner step list are stored as references. Changing a list
    /// later changes what StepsGroups exposes.
    /// </summary>
    public void AddTutorialPossibleGroups(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Selrolor.MinisRun.TutorialBaseStep>> newStepsGroups) {
        var index = StateComponentsLookup.TutorialPossibleGroups;
        var component = (TutorialPossibleGroupsComponent)CreateComponent(index, typeof(TutorialPossibleGroupsComponent));
        component.StepsGroups = newStepsGroups;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole group dictionary; the previous dictionary is neither cleared nor copied.
    /// </summary>
    public void ReplaceTutorialPossibleGroups(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Selrolor.MinisRun.TutorialBaseStep>> newStepsGroups) {
        var index = StateComponentsLookup.TutorialPossibleGroups;
        var component = (TutorialPossibleGroupsComponent)CreateComponent(index, typeof(TutorialPossibleGroupsComponent));
        component.StepsGroups = newStepsGroups;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialPossibleGroups() {
        RemoveComponent(StateComponentsLookup.TutorialPossibleGroups);
    }

    /// <summary>
    /// Step reference for TutorialSkipStep; reading it while absent throws in GetComponent.
    /// </summary>
    public TutorialSkipStepComponent tutorialSkipStep { get { return (TutorialSkipStepComponent)GetComponent(StateComponentsLookup.TutorialSkipStep); } }
    public bool hasTutorialSkipStep { get { return HasComponent(StateComponentsLookup.TutorialSkipStep); } }

    /// <summary>
    /// Stores the step by reference and attaches it. The entity must not already have this
    /// component, or AddComponent throws, so check hasTutorialSkipStep first.
    /// </summary>
    public void AddTutorialSkipStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialSkipStep;
        var component = (TutorialSkipStepComponent)CreateComponent(index, typeof(TutorialSkipStepComponent));
        component.Step = newStep;
        AddComponent(index, component);
    }
}
