public sealed partial class StateEntity : Entitas.Entity, IDestroyedEntity, IO7SdkCallEntity {

    /// <summary>
    /// Sets stepId on the EventTutorialComplete slot whether or not the entity already has that
    /// component. Entitas ReplaceComponent adds the component when the slot is empty, so callers do
    /// not need a has-check first.
    /// </summary>
    public void ReplaceEventTutorialComplete(string newStepId) {
        // The slot number comes from StateComponentsLookup. The same index is used for creating
        // and for replacing, so the instance taken from the slot's pool goes back into the same
        // slot.
        var index = StateComponentsLookup.EventTutorialComplete;
        // CreateComponent returns a free instance from this slot's pool, or a new one when the
        // pool is empty. A reused instance can still hold the stepId from its last use, so the
        // field is always assigned before the instance goes onto the entity.
        var component = (EventTutorialCompleteComponent)CreateComponent(index, typeof(EventTutorialCompleteComponent));
        component.stepId = newStepId;
        // In Entitas, replacing raises the entity's replaced event rather than a remove followed
        // by an add. The previous instance goes back to the slot's pool, ready for the next
        // CreateComponent on this index.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// In Entitas, removing from an empty slot throws. Check presence first wherever it is not
    /// guaranteed.
    /// </summary>
    public void RemoveEventTutorialComplete() {
        RemoveComponent(StateComponentsLookup.EventTutorialComplete);
    }

    /// <summary>
    /// GetComponent throws in Entitas when the slot is empty, so read this only after
    /// hasFindTargetAction returns true.
    /// </summary>
    public FindTargetActionComponent findTargetAction { get { return (FindTargetActionComponent)GetComponent(StateComponentsLookup.FindTargetAction); } }
    public bool hasFindTargetAction { get { return HasComponent(StateComponentsLookup.FindTargetAction); } }

    /// <summary>
    /// Adds a FindTargetAction holding newTargetId. Entitas AddComponent throws if the entity
    /// already has this component, so to change the target on an entity that already has one, use
    /// ReplaceFindTargetAction.
    /// </summary>
    public void AddFindTargetAction(string newTargetId) {
        var index = StateComponentsLookup.FindTargetAction;
        // The instance may come from the pool with an old TargetId, which the next line overwrites
        // before the component is attached.
        var component = (FindTargetActionComponent)CreateComponent(index, typeof(FindTargetActionComponent));
        component.TargetId = newTargetId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds the component the same way as AddFindTargetAction but finishes with ReplaceComponent,
    /// so it works whether or not the slot is filled. For example, calling it with "a" and then
    /// with "b" leaves a single component whose TargetId is "b".
    /// </summary>
    public void ReplaceFindTargetAction(string newTargetId) {
        var index = StateComponentsLookup.FindTargetAction;
        var component = (FindTargetActionComponent)CreateComponent(index, typeof(FindTargetActionComponent));
        component.TargetId = newTargetId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the pending FindTargetAction. This throws if the slot is empty.
    /// </summary>
    public void RemoveFindTargetAction() {
        RemoveComponent(StateComponentsLookup.FindTargetAction);
    }

    /// <summary>
    /// Cast read of the ForceIngameSkin slot. Guard it with hasForceIngameSkin, because reading an
    /// empty slot throws.
    /// </summary>
    public ForceIngameSkinComponent forceIngameSkin { get { return (ForceIngameSkinComponent)GetComponent(StateComponentsLookup.ForceIngameSkin); } }
    public bool hasForceIngameSkin { get { return HasComponent(StateComponentsLookup.ForceIngameSkin); } }

    /// <summary>
    /// Stores land and Counter together on one component. Both fields are written on every call
    /// because a pooled instance may still carry the values of an earlier entity.
    /// </summary>
    public void AddForceIngameSkin(Land newLand, int newCounter) {
        var index = StateComponentsLookup.ForceIngameSkin;
        var component = (ForceIngameSkinComponent)CreateComponent(index, typeof(ForceIngameSkinComponent));
        component.land = newLand;
        component.Counter = newCounter;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites land and Counter as a pair. Nothing here changes just one of them, so to update
    /// only Counter, pass the current land back in, for example
    /// ReplaceForceIngameSkin(forceIngameSkin.land, forceIngameSkin.Counter + 1).
    /// </summary>
    public void ReplaceForceIngameSkin(Land newLand, int newCounter) {
        var index = StateComponentsLookup.ForceIngameSkin;
        var component = (ForceIngameSkinComponent)CreateComponent(index, typeof(ForceIngameSkinComponent));
        component.land = newLand;
        component.Counter = newCounter;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing puts the instance back into the pool. Later Add or Replace calls on this index
    /// reuse it and overwrite both fields.
    /// </summary>
    public void RemoveForceIngameSkin() {
        RemoveComponent(StateComponentsLookup.ForceIngameSkin);
    }

    /// <summary>
    /// The component type here is FreeChest, without the usual Component suffix. The getter casts
    /// the slot to that type and throws on an empty slot.
    /// </summary>
    public FreeChest freeChest { get { return (FreeChest)GetComponent(StateComponentsLookup.FreeChest); } }
    public bool hasFreeChest { get { return HasComponent(StateComponentsLookup.FreeChest); } }

    /// <summary>
    /// Creates the FreeChest state with its lock flag and unlock time. AddComponent throws if a
    /// FreeChest is already present, so to update an existing chest use ReplaceFreeChest.
    /// </summary>
    public void AddFreeChest(bool newIsLocked, System.DateTime newUnlockTime) {
        var index = StateComponentsLookup.FreeChest;
        var component = (FreeChest)CreateComponent(index, typeof(FreeChest));
        component.IsLocked = newIsLocked;
        // The DateTime is a value type, so the component holds its own copy. Its Kind stays as the
        // caller passed it.
        component.UnlockTime = newUnlockTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes IsLocked and UnlockTime together and either adds or replaces the component. To unlock
    /// without moving the time, pass the current freeChest.UnlockTime with newIsLocked false.
    /// </summary>
    public void ReplaceFreeChest(bool newIsLocked, System.DateTime newUnlockTime) {
        var index = StateComponentsLookup.FreeChest;
        var component = (FreeChest)CreateComponent(index, typeof(FreeChest));
        component.IsLocked = newIsLocked;
        component.UnlockTime = newUnlockTime;
        ReplaceComponent(index, component);
    }

    public void RemoveFreeChest() {
        RemoveComponent(StateComponentsLookup.FreeChest);
    }

    /// <summary>
    /// A flag property: whether the FreePrice component is present is the whole value. Reading it
    /// is a single HasComponent lookup with no cast.
    /// </summary>
    public bool isFreePrice {
        get { return HasComponent(StateComponentsLookup.FreePrice); }
        set {
            // Comparing with the current state first makes the setter idempotent. Without it,
            // setting true on an entity that already has the flag would reach AddComponent on a
            // filled slot and throw. Setting false on an entity without it would throw in
            // RemoveComponent.
            if (value != isFreePrice) {
                var index = StateComponentsLookup.FreePrice;
                if (value) {
                    // Flags carry no data, so any instance will do. A pooled instance is
                    // preferred; when the pool is empty, freePriceComponent is used, so this
                    // setter never allocates with new.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : freePriceComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag removes the component. Entitas returns the instance to
                    // this slot's pool, which is where the next set-to-true takes it from.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Same flag pattern as isFreePrice. Traced: false then true adds the component, true then true
    /// does nothing, and true then false removes it.
    /// </summary>
    public bool isGameFirstLaunch {
        get { return HasComponent(StateComponentsLookup.GameFirstLaunch); }
        set {
            if (value != isGameFirstLaunch) {
                var index = StateComponentsLookup.GameFirstLaunch;
                if (value) {
                    // Takes a pooled instance if one is free. Otherwise gameFirstLaunchComponent
                    // is added, with no new allocation here.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameFirstLaunchComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the gatcha balancing map from its slot. It throws if hasGatchaBalancingData is false.
    /// </summary>
    public GatchaBalancingDataComponent gatchaBalancingData { get { return (GatchaBalancingDataComponent)GetComponent(StateComponentsLookup.GatchaBalancingData); } }
    public bool hasGatchaBalancingData { get { return HasComponent(StateComponentsLookup.GatchaBalancingData); } }

    /// <summary>
    /// Attaches a ChestData map keyed by int. The argument is stored as given: this method checks
    /// neither null nor empty input, so an empty dictionary still counts as present for
    /// hasGatchaBalancingData.
    /// </summary>
    public void AddGatchaBalancingData(System.Collections.Generic.Dictionary<int, Selrolor.MinisRun.ChestData> newMap) {
        var index = StateComponentsLookup.GatchaBalancingData;
        var component = (GatchaBalancingDataComponent)CreateComponent(index, typeof(GatchaBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts newMap on the slot whether or not one was there before. The entity then exposes newMap
    /// instead of the earlier map.
    /// </summary>
    public void ReplaceGatchaBalancingData(System.Collections.Generic.Dictionary<int, Selrolor.MinisRun.ChestData> newMap) {
        var index = StateComponentsLookup.GatchaBalancingData;
        var component = (GatchaBalancingDataComponent)CreateComponent(index, typeof(GatchaBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveGatchaBalancingData() {
        RemoveComponent(StateComponentsLookup.GatchaBalancingData);
    }

    /// <summary>
    /// Getter for the GoBackAction slot. Check hasGoBackAction first, because reading an empty slot
    /// throws.
    /// </summary>
    public GoBackActionComponent goBackAction { get { return (GoBackActionComponent)GetComponent(StateComponentsLookup.GoBackAction); } }
    public bool hasGoBackAction { get { return HasComponent(StateComponentsLookup.GoBackAction); } }

    /// <summary>
    /// Records an ExpectedScreenId and a Delay together. Delay is a float stored exactly as passed;
    /// this method puts no range check on it, so zero or negative values are stored as given.
    /// </summary>
    public void AddGoBackAction(ScreenId newExpectedScreenId, float newDelay) {
        var index = StateComponentsLookup.GoBackAction;
        var component = (GoBackActionComponent)CreateComponent(index, typeof(GoBackActionComponent));
        component.ExpectedScreenId = newExpectedScreenId;
        component.Delay = newDelay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both fields in one step. To change only the delay, pass the current
    /// goBackAction.ExpectedScreenId back in.
    /// </summary>
    public void ReplaceGoBackAction(ScreenId newExpectedScreenId, float newDelay) {
        var index = StateComponentsLookup.GoBackAction;
        var component = (GoBackActionComponent)CreateComponent(index, typeof(GoBackActionComponent));
        component.ExpectedScreenId = newExpectedScreenId;
        component.Delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveGoBackAction() {
        RemoveComponent(StateComponentsLookup.GoBackAction);
    }

    /// <summary>
    /// Read the pending trophy score amount only when hasGrantTrophyScore is true.
    /// </summary>
    public GrantTrophyScoreComponent grantTrophyScore { get { return (GrantTrophyScoreComponent)GetComponent(StateComponentsLookup.GrantTrophyScore); } }
    public bool hasGrantTrophyScore { get { return HasComponent(StateComponentsLookup.GrantTrophyScore); } }

    /// <summary>
    /// Stores Amount as given. No bounds are applied here, so negative and zero amounts are kept
    /// unchanged.
    /// </summary>
    public void AddGrantTrophyScore(int newAmount) {
        var index = StateComponentsLookup.GrantTrophyScore;
        var component = (GrantTrophyScoreComponent)CreateComponent(index, typeof(GrantTrophyScoreComponent));
        component.Amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the amount rather than adding to it. To accumulate, compute grantTrophyScore.Amount
    /// + n yourself, for example 10 + 5 gives 15, and pass that in.
    /// </summary>
    public void ReplaceGrantTrophyScore(int newAmount) {
        var index = StateComponentsLookup.GrantTrophyScore;
        var component = (GrantTrophyScoreComponent)CreateComponent(index, typeof(GrantTrophyScoreComponent));
        component.Amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveGrantTrophyScore() {
        RemoveComponent(StateComponentsLookup.GrantTrophyScore);
    }

    /// <summary>
    /// Reads the HardCurrencyPrice slot. This and the isFreePrice flag are separate slots, so an
    /// entity can carry both at once.
    /// </summary>
    public HardCurrencyPriceComponent hardCurrencyPrice { get { return (HardCurrencyPriceComponent)GetComponent(StateComponentsLookup.HardCurrencyPrice); } }
    public bool hasHardCurrencyPrice { get { return HasComponent(StateComponentsLookup.HardCurrencyPrice); } }

    /// <summary>
    /// Attaches a hard currency price. Adding a second price on the same entity throws, so use
    /// ReplaceHardCurrencyPrice to change it.
    /// </summary>
    public void AddHardCurrencyPrice(int newAmount) {
        var index = StateComponentsLookup.HardCurrencyPrice;
        var component = (HardCurrencyPriceComponent)CreateComponent(index, typeof(HardCurrencyPriceComponent));
        component.Amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the price, adding the component if it is missing. A value of 0 is still a present
    /// component, and hasHardCurrencyPrice stays true.
    /// </summary>
    public void ReplaceHardCurrencyPrice(int newAmount) {
        var index = StateComponentsLookup.HardCurrencyPrice;
        var component = (HardCurrencyPriceComponent)CreateComponent(index, typeof(HardCurrencyPriceComponent));
        component.Amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveHardCurrencyPrice() {
        RemoveComponent(StateComponentsLookup.HardCurrencyPrice);
    }

    /// <summary>
    /// Getter for the HiglightTargetAction slot, spelled as the type name has it. It throws when
    /// the slot is empty.
    /// </summary>
    public HiglightTargetActionComponent higlightTargetAction { get { return (HiglightTargetActionComponent)GetComponent(StateComponentsLookup.HiglightTargetAction); } }
    public bool hasHiglightTargetAction { get { return HasComponent(StateComponentsLookup.HiglightTargetAction); } }

    /// <summary>
    /// Stores the HighlightOptions object on a pooled or new component. This method does not check
    /// the options for null.
    /// </summary>
    public void AddHiglightTargetAction(Selrolor.MinisRun.HighlightOptions newOptions) {
        var index = StateComponentsLookup.HiglightTargetAction;
        var component = (HiglightTargetActionComponent)CreateComponent(index, typeof(HiglightTargetActionComponent));
        component.Options = newOptions;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets new options whether or not a highlight action is already attached.
    /// </summary>
    public void ReplaceHiglightTargetAction(Selrolor.MinisRun.HighlightOptions newOptions) {
        var index = StateComponentsLookup.HiglightTargetAction;
        var component = (HiglightTargetActionComponent)CreateComponent(index, typeof(HiglightTargetActionComponent));
        component.Options = newOptions;
        ReplaceComponent(index, component);
    }

    public void RemoveHiglightTargetAction() {
        RemoveComponent(StateComponentsLookup.HiglightTargetAction);
    }

    /// <summary>
    /// Reads the settings map keyed by EnumSettings. Check hasInitConfigData first.
    /// </summary>
    public InitConfigDataComponent initConfigData { get { return (InitConfigDataComponent)GetComponent(StateComponentsLookup.InitConfigData); } }
    public bool hasInitConfigData { get { return HasComponent(StateComponentsLookup.InitConfigData); } }

    /// <summary>
    /// Attaches an EnumSettings-to-int map. Lookups for keys missing from the map are left to the
    /// reader; this method neither fills nor checks entries.
    /// </summary>
    public void AddInitConfigData(System.Collections.Generic.Dictionary<EnumSettings, int> newMap) {
        var index = StateComponentsLookup.InitConfigData;
        var component = (InitConfigDataComponent)CreateComponent(index, typeof(InitConfigDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts newMap on the entity in place of any earlier map, or adds it when there was none.
    /// </summary>
    public void ReplaceInitConfigData(System.Collections.Generic.Dictionary<EnumSettings, int> newMap) {
        var index = StateComponentsLookup.InitConfigData;
        var component = (InitConfigDataComponent)CreateComponent(index, typeof(InitConfigDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveInitConfigData() {
        RemoveComponent(StateComponentsLookup.InitConfigData);
    }

    /// <summary>
    /// The component type is InitialStartSceneDisplayed, without a Component suffix. The getter
    /// casts to it and throws on an empty slot.
    /// </summary>
    public InitialStartSceneDisplayed initialStartSceneDisplayed { get { return (InitialStartSceneDisplayed)GetComponent(StateComponentsLookup.InitialStartSceneDisplayed); } }
    public bool hasInitialStartSceneDisplayed { get { return HasComponent(StateComponentsLookup.InitialStartSceneDisplayed); } }

    /// <summary>
    /// Stores which InitialStartScene was displayed. Adding when one is already stored throws, so
    /// use ReplaceInitialStartSceneDisplayed to record a different scene.
    /// </summary>
    public void AddInitialStartSceneDisplayed(Selrolor.MinisRun.InitialStartScene newInitialStartScene) {
        var index = StateComponentsLookup.InitialStartSceneDisplayed;
        var component = (InitialStartSceneDisplayed)CreateComponent(index, typeof(InitialStartSceneDisplayed));
        component.initialStartScene = newInitialStartScene;
        AddComponent(index, component);
    }

    /// <summary>
    /// Records the scene, adding the component if absent. Calling it again with another scene
    /// leaves only the latest one.
    /// </summary>
    public void ReplaceInitialStartSceneDisplayed(Selrolor.MinisRun.InitialStartScene newInitialStartScene) {
        var index = StateComponentsLookup.InitialStartSceneDisplayed;
        var component = (InitialStartSceneDisplayed)CreateComponent(index, typeof(InitialStartSceneDisplayed));
        component.initialStartScene = newInitialStartScene;
        ReplaceComponent(index, component);
    }

    public void RemoveInitialStartSceneDisplayed() {
        RemoveComponent(StateComponentsLookup.InitialStartSceneDisplayed);
    }

    /// <summary>
    /// Flag property with the same guarded setter. Assigning the value it already has is a no-op,
    /// so the setter cannot throw on a repeated assignment.
    /// </summary>
    public bool isInitLocalUserState {
        get { return HasComponent(StateComponentsLookup.InitLocalUserState); }
        set {
            if (value != isInitLocalUserState) {
                var index = StateComponentsLookup.InitLocalUserState;
                if (value) {
                    // Prefers a pooled instance. Otherwise it adds initLocalUserStateComponent, so
                    // no new object is created here.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : initLocalUserStateComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the Integer slot. Guard it with hasInteger, because reading an empty slot throws.
    /// </summary>
    public IntegerComponent integer { get { return (IntegerComponent)GetComponent(StateComponentsLookup.Integer); } }
    public bool hasInteger { get { return HasComponent(StateComponentsLookup.Integer); } }

    /// <summary>
    /// Wraps a plain int Amount. Any int, including zero and negatives, is stored without checks.
    /// </summary>
    public void AddInteger(int newAmount) {
        var index = StateComponentsLookup.Integer;
        var component = (IntegerComponent)CreateComponent(index, typeof(IntegerComponent));
        component.Amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites Amount or adds the component. For example, Replace(3) and then Replace(7) leaves
    /// 7, not 10.
    /// </summary>
    public void ReplaceInteger(int newAmount) {
        var index = StateComponentsLookup.Integer;
        var component = (IntegerComponent)CreateComponent(index, typeof(IntegerComponent));
        component.Amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveInteger() {
        RemoveComponent(StateComponentsLookup.Integer);
    }

    /// <summary>
    /// Reads the Label slot, which throws if no label is attached.
    /// </summary>
    public LabelComponent label { get { return (LabelComponent)GetComponent(StateComponentsLookup.Label); } }
    public bool hasLabel { get { return HasComponent(StateComponentsLookup.Label); } }

    /// <summary>
    /// Stores the string as given. This method does not check it for null or empty, so hasLabel is
    /// true even for an empty string.
    /// </summary>
    public void AddLabel(string newLabel) {
        var index = StateComponentsLookup.Label;
        var component = (LabelComponent)CreateComponent(index, typeof(LabelComponent));
        component.Label = newLabel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the label text, adding the component when the entity has none.
    /// </summary>
    public void ReplaceLabel(string newLabel) {
        var index = StateComponentsLookup.Label;
        var component = (LabelComponent)CreateComponent(index, typeof(LabelComponent));
        component.Label = newLabel;
        ReplaceComponent(index, component);
    }

    public void RemoveLabel() {
        RemoveComponent(StateComponentsLookup.Label);
    }

    /// <summary>
    /// Reads the last logged ScreenId. It throws if hasLastLoggedScreen is false.
    /// </summary>
    public LastLoggedScreenComponent lastLoggedScreen { get { return (LastLoggedScreenComponent)GetComponent(StateComponentsLookup.LastLoggedScreen); } }
    public bool hasLastLoggedScreen { get { return HasComponent(StateComponentsLookup.LastLoggedScreen); } }

    /// <summary>
    /// Attaches the first logged screen. Recording later screens through Add would throw once the
    /// component exists, so use ReplaceLastLoggedScreen after the first call.
    /// </summary>
    public void AddLastLoggedScreen(ScreenId newScreenId) {
        var index = StateComponentsLookup.LastLoggedScreen;
        var component = (LastLoggedScreenComponent)CreateComponent(index, typeof(LastLoggedScreenComponent));
        component.ScreenId = newScreenId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores newScreenId whether or not a screen was logged before.
    /// </summary>
    public void ReplaceLastLoggedScreen(ScreenId newScreenId) {
        var index = StateComponentsLookup.LastLoggedScreen;
        var component = (LastLoggedScreenComponent)CreateComponent(index, typeof(LastLoggedScreenComponent));
        component.ScreenId = newScreenId;
        ReplaceComponent(index, component);
    }

    public void RemoveLastLoggedScreen() {
        RemoveComponent(StateComponentsLookup.LastLoggedScreen);
    }

    /// <summary>
    /// Read FramesCount only after hasLastSceneFramesCount.
    /// </summary>
    public LastSceneFramesCountComponent lastSceneFramesCount { get { return (LastSceneFramesCountComponent)GetComponent(StateComponentsLookup.LastSceneFramesCount); } }
    public bool hasLastSceneFramesCount { get { return HasComponent(StateComponentsLookup.LastSceneFramesCount); } }

    /// <summary>
    /// Stores FramesCount as given, with no bounds applied.
    /// </summary>
    public void AddLastSceneFramesCount(int newFramesCount) {
        var index = StateComponentsLookup.LastSceneFramesCount;
        var component = (LastSceneFramesCountComponent)CreateComponent(index, typeof(LastSceneFramesCountComponent));
        component.FramesCount = newFramesCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the frame count. Successive calls do not add up: 30 and then 45 leaves 45.
    /// </summary>
    public void ReplaceLastSceneFramesCount(int newFramesCount) {
        var index = StateComponentsLookup.LastSceneFramesCount;
        var component = (LastSceneFramesCountComponent)CreateComponent(index, typeof(LastSceneFramesCountComponent));
        component.FramesCount = newFramesCount;
        ReplaceComponent(index, component);
    }

    public void RemoveLastSceneFramesCount() {
        RemoveComponent(StateComponentsLookup.LastSceneFramesCount);
    }

    /// <summary>
    /// Reads the stored transition time. Check hasLastSceneTransitionTime first.
    /// </summary>
    public LastSceneTransitionTimeComponent lastSceneTransitionTime { get { return (LastSceneTransitionTimeComponent)GetComponent(StateComponentsLookup.LastSceneTransitionTime); } }
    public bool hasLastSceneTransitionTime { get { return HasComponent(StateComponentsLookup.LastSceneTransitionTime); } }

    /// <summary>
    /// Keeps a copy of the DateTime with its Kind unchanged. Comparisons against another DateTime
    /// of a different Kind are left to the reader.
    /// </summary>
    public void AddLastSceneTransitionTime(System.DateTime newTransitionTime) {
        var index = StateComponentsLookup.LastSceneTransitionTime;
        var component = (LastSceneTransitionTimeComponent)CreateComponent(index, typeof(LastSceneTransitionTimeComponent));
        component.TransitionTime = newTransitionTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the transition time, adding the component when it is missing.
    /// </summary>
    public void ReplaceLastSceneTransitionTime(System.DateTime newTransitionTime) {
        var index = StateComponentsLookup.LastSceneTransitionTime;
        var component = (LastSceneTransitionTimeComponent)CreateComponent(index, typeof(LastSceneTransitionTimeComponent));
        component.TransitionTime = newTransitionTime;
        ReplaceComponent(index, component);
    }

    public void RemoveLastSceneTransitionTime() {
        RemoveComponent(StateComponentsLookup.LastSceneTransitionTime);
    }

    /// <summary>
    /// Getter for the four-field level result. It throws on an empty slot.
    /// </summary>
    public LevelCompletedComponent levelCompleted { get { return (LevelCompletedComponent)GetComponent(StateComponentsLookup.LevelCompleted); } }
    public bool hasLevelCompleted { get { return HasComponent(StateComponentsLookup.LevelCompleted); } }

    /// <summary>
    /// All four parameters are int, so the compiler cannot catch swapped arguments. Calling (5, 2,
    /// 1, 3) stores LevelNumber 5, Stars 2, Result 1 and NewStars 3, and swapping Stars with
    /// NewStars compiles without any warning.
    /// </summary>
    public void AddLevelCompleted(int newLevelNumber, int newStars, int newResult, int newNewStars) {
        var index = StateComponentsLookup.LevelCompleted;
        var component = (LevelCompletedComponent)CreateComponent(index, typeof(LevelCompletedComponent));
        component.LevelNumber = newLevelNumber;
        component.Stars = newStars;
        component.Result = newResult;
        component.NewStars = newNewStars;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes all four fields together and adds the component if absent. To change one field, pass
    /// the other three from levelCompleted.
    /// </summary>
    public void ReplaceLevelCompleted(int newLevelNumber, int newStars, int newResult, int newNewStars) {
        var index = StateComponentsLookup.LevelCompleted;
        var component = (LevelCompletedComponent)CreateComponent(index, typeof(LevelCompletedComponent));
        component.LevelNumber = newLevelNumber;
        component.Stars = newStars;
        component.Result = newResult;
        component.NewStars = newNewStars;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelCompleted() {
        RemoveComponent(StateComponentsLookup.LevelCompleted);
    }

    /// <summary>
    /// Reads the character id shown on the loading screen. It throws if the slot is empty.
    /// </summary>
    public LoadingScreenSelectedCharacterComponent loadingScreenSelectedCharacter { get { return (LoadingScreenSelectedCharacterComponent)GetComponent(StateComponentsLookup.LoadingScreenSelectedCharacter); } }
    public bool hasLoadingScreenSelectedCharacter { get { return HasComponent(StateComponentsLookup.LoadingScreenSelectedCharacter); } }

    /// <summary>
    /// Stores characterId as given. This method does not check that the id refers to any known
    /// character.
    /// </summary>
    public void AddLoadingScreenSelectedCharacter(int newCharacterId) {
        var index = StateComponentsLookup.LoadingScreenSelectedCharacter;
        var component = (LoadingScreenSelectedCharacterComponent)CreateComponent(index, typeof(LoadingScreenSelectedCharacterComponent));
        component.characterId = newCharacterId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets characterId, adding the component if absent.
    /// </summary>
    public void ReplaceLoadingScreenSelectedCharacter(int newCharacterId) {
        var index = StateComponentsLookup.LoadingScreenSelectedCharacter;
        var component = (LoadingScreenSelectedCharacterComponent)CreateComponent(index, typeof(LoadingScreenSelectedCharacterComponent));
        component.characterId = newCharacterId;
        ReplaceComponent(index, component);
    }

    public void RemoveLoadingScreenSelectedCharacter() {
        RemoveComponent(StateComponentsLookup.LoadingScreenSelectedCharacter);
    }

    /// <summary>
    /// Reads the delay for this notification. Check hasLocalNotificationBackToGame first.
    /// </summary>
    public LocalNotificationBackToGameComponent localNotificationBackToGame { get { return (LocalNotificationBackToGameComponent)GetComponent(StateComponentsLookup.LocalNotificationBackToGame); } }
    public bool hasLocalNotificationBackToGame { get { return HasComponent(StateComponentsLookup.LocalNotificationBackToGame); } }

    /// <summary>
    /// Stores delayMs as a long without range checks, so zero or negative delays are kept
    /// unchanged.
    /// </summary>
    public void AddLocalNotificationBackToGame(long newDelayMs) {
        var index = StateComponentsLookup.LocalNotificationBackToGame;
        var component = (LocalNotificationBackToGameComponent)CreateComponent(index, typeof(LocalNotificationBackToGameComponent));
        component.delayMs = newDelayMs;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the delay or adds the component. Only the latest delay is kept.
    /// </summary>
    public void ReplaceLocalNotificationBackToGame(long newDelayMs) {
        var index = StateComponentsLookup.LocalNotificationBackToGame;
        var component = (LocalNotificationBackToGameComponent)CreateComponent(index, typeof(LocalNotificationBackToGameComponent));
        component.delayMs = newDelayMs;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalNotificationBackToGame() {
        RemoveComponent(StateComponentsLookup.LocalNotificationBackToGame);
    }

    /// <summary>
    /// Reads the list of notification balancing entries from its slot.
    /// </summary>
    public LocalNotificationBalancingDataComponent localNotificationBalancingData { get { return (LocalNotificationBalancingDataComponent)GetComponent(StateComponentsLookup.LocalNotificationBalancingData); } }
    public bool hasLocalNotificationBalancingData { get { return HasComponent(StateComponentsLookup.LocalNotificationBalancingData); } }

    /// <summary>
    /// Attaches the list as given. An empty list still makes hasLocalNotificationBalancingData
    /// true.
    /// </summary>
    public void AddLocalNotificationBalancingData(System.Collections.Generic.List<LocalNotificationsBalancingData> newData) {
        var index = StateComponentsLookup.LocalNotificationBalancingData;
        var component = (LocalNotificationBalancingDataComponent)CreateComponent(index, typeof(LocalNotificationBalancingDataComponent));
        component.Data = newData;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts newData on the slot, replacing any earlier list.
    /// </summary>
    public void ReplaceLocalNotificationBalancingData(System.Collections.Generic.List<LocalNotificationsBalancingData> newData) {
        var index = StateComponentsLookup.LocalNotificationBalancingData;
        var component = (LocalNotificationBalancingDataComponent)CreateComponent(index, typeof(LocalNotificationBalancingDataComponent));
        component.Data = newData;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalNotificationBalancingData() {
        RemoveComponent(StateComponentsLookup.LocalNotificationBalancingData);
    }

    /// <summary>
    /// Reads the id of the notification to cancel. It throws on an empty slot.
    /// </summary>
    public LocalNotificationCancelComponent localNotificationCancel { get { return (LocalNotificationCancelComponent)GetComponent(StateComponentsLookup.LocalNotificationCancel); } }
    public bool hasLocalNotificationCancel { get { return HasComponent(StateComponentsLookup.LocalNotificationCancel); } }

    /// <summary>
    /// Requests a cancel for one id. While this component exists, a second Add throws, so use
    /// ReplaceLocalNotificationCancel to target another id.
    /// </summary>
    public void AddLocalNotificationCancel(int newId) {
        var index = StateComponentsLookup.LocalNotificationCancel;
        var component = (LocalNotificationCancelComponent)CreateComponent(index, typeof(LocalNotificationCancelComponent));
        component.id = newId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the id to cancel, adding the component if absent. Only one id is held at a time.
    /// </summary>
    public void ReplaceLocalNotificationCancel(int newId) {
        var index = StateComponentsLookup.LocalNotificationCancel;
        var component = (LocalNotificationCancelComponent)CreateComponent(index, typeof(LocalNotificationCancelComponent));
        component.id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalNotificationCancel() {
        RemoveComponent(StateComponentsLookup.LocalNotificationCancel);
    }

    /// <summary>
    /// Flag for the LocalNotification slot, with the same compare-first setter, so repeated
    /// assignments of the same value do nothing.
    /// </summary>
    public bool isLocalNotification {
        get { return HasComponent(StateComponentsLookup.LocalNotification); }
        set {
            if (value != isLocalNotification) {
                var index = StateComponentsLookup.LocalNotification;
                if (value) {
                    // Takes a pooled instance when one is free, and otherwise adds
                    // localNotificationComponent without allocating.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : localNotificationComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the delay for this notification. Check hasLocalNotificationDailyMissionsRefresh before
    /// reading.
    /// </summary>
    public LocalNotificationDailyMissionsRefreshComponent localNotificationDailyMissionsRefresh { get { return (LocalNotificationDailyMissionsRefreshComponent)GetComponent(StateComponentsLookup.LocalNotificationDailyMissionsRefresh); } }
    public bool hasLocalNotificationDailyMissionsRefresh { get { return HasComponent(StateComponentsLookup.LocalNotificationDailyMissionsRefresh); } }

    /// <summary>
    /// Stores delayMs as a long, unchecked.
    /// </summary>
    public void AddLocalNotificationDailyMissionsRefresh(long newDelayMs) {
        var index = StateComponentsLookup.LocalNotificationDailyMissionsRefresh;
        var component = (LocalNotificationDailyMissionsRefreshComponent)CreateComponent(index, typeof(LocalNotificationDailyMissionsRefreshComponent));
        component.delayMs = newDelayMs;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the delay, adding the component if absent.
    /// </summary>
    public void ReplaceLocalNotificationDailyMissionsRefresh(long newDelayMs) {
        var index = StateComponentsLookup.LocalNotificationDailyMissionsRefresh;
        var component = (LocalNotificationDailyMissionsRefreshComponent)CreateComponent(index, typeof(LocalNotificationDailyMissionsRefreshComponent));
        component.delayMs = newDelayMs;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalNotificationDailyMissionsRefresh() {
        RemoveComponent(StateComponentsLookup.LocalNotificationDailyMissionsRefresh);
    }

    /// <summary>
    /// Reads the free chest notification delay. It throws on an empty slot.
    /// </summary>
    public LocalNotificationFreeChestComponent localNotificationFreeChest { get { return (LocalNotificationFreeChestComponent)GetComponent(StateComponentsLookup.LocalNotificationFreeChest); } }
    public bool hasLocalNotificationFreeChest { get { return HasComponent(StateComponentsLookup.LocalNotificationFreeChest); } }

    /// <summary>
    /// Stores delayMs as given. This value is held separately from the FreeChest component's
    /// UnlockTime, and nothing here keeps the two consistent.
    /// </summary>
    public void AddLocalNotificationFreeChest(long newDelayMs) {
        var index = StateComponentsLookup.LocalNotificationFreeChest;
        var component = (LocalNotificationFreeChestComponent)CreateComponent(index, typeof(LocalNotificationFreeChestComponent));
        component.delayMs = newDelayMs;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the delay. Only the latest value stays on the entity.
    /// </summary>
    public void ReplaceLocalNotificationFreeChest(long newDelayMs) {
        var index = StateComponentsLookup.LocalNotificationFreeChest;
        var component = (LocalNotificationFreeChestComponent)CreateComponent(index, typeof(LocalNotificationFreeChestComponent));
        component.delayMs = newDelayMs;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalNotificationFreeChest() {
        RemoveComponent(StateComponentsLookup.LocalNotificationFreeChest);
    }

    /// <summary>
    /// Reads the full notification description from its slot. It throws if
    /// hasLocalNotificationSchedule is false.
    /// </summary>
    public LocalNotificationScheduleComponent localNotificationSchedule { get { return (LocalNotificationScheduleComponent)GetComponent(StateComponentsLookup.LocalNotificationSchedule); } }
    public bool hasLocalNotificationSchedule { get { return HasComponent(StateComponentsLookup.LocalNotificationSchedule); } }

    /// <summary>
    /// Nine positional arguments, including three bools in a row: sound, vibrate, lights. Their
    /// order is the only thing telling them apart, so a call that passes (true, false, true) turns
    /// on sound and lights but not vibration. The Color32 is a struct, so bgColor keeps its own
    /// copy.
    /// </summary>
    public void AddLocalNotificationSchedule(int newId, long newDelayMs, string newTitle, string newMessage, UnityEngine.Color32 newBgColor, bool newSound, bool newVibrate, bool newLights, string newBigIcon) {
        var index = StateComponentsLookup.LocalNotificationSchedule;
        // A pooled instance may still hold every field of an earlier schedule, which is why all
        // nine fields are assigned below before AddComponent.
        var component = (LocalNotificationScheduleComponent)CreateComponent(index, typeof(LocalNotificationScheduleComponent));
        component.id = newId;
        component.delayMs = newDelayMs;
        component.title = newTitle;
        component.message = newMessage;
        component.bgColor = newBgColor;
        component.sound = newSound;
        component.vibrate = newVibrate;
        component.lights = newLights;
        component.bigIcon = newBigIcon;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rewrites all nine fields in one step and adds the component when absent. To change only the
    /// message, pass every other current value from localNotificationSchedule.
    /// </summary>
    public void ReplaceLocalNotificationSchedule(int newId, long newDelayMs, string newTitle, string newMessage, UnityEngine.Color32 newBgColor, bool newSound, bool newVibrate, bool newLights, string newBigIcon) {
        var index = StateComponentsLookup.LocalNotificationSchedule;
        var component = (LocalNotificationScheduleComponent)CreateComponent(index, typeof(LocalNotificationScheduleComponent));
        component.id = newId;
        component.delayMs = newDelayMs;
        component.title = newTitle;
        component.message = newMessage;
        component.bgColor = newBgColor;
        component.sound = newSound;
        component.vibrate = newVibrate;
        component.lights = newLights;
        component.bigIcon = newBigIcon;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalNotificationSchedule() {
        RemoveComponent(StateComponentsLookup.LocalNotificationSchedule);
    }

    /// <summary>
    /// Reads the UserStateData holder. Check hasLocalUserState first, because reading an empty slot
    /// throws.
    /// </summary>
    public LocalUserStateComponent localUserState { get { return (LocalUserStateComponent)GetComponent(StateComponentsLookup.LocalUserState); } }
    public bool hasLocalUserState { get { return HasComponent(StateComponentsLookup.LocalUserState); } }

    /// <summary>
    /// Stores the UserStateData object as given. This method makes no null check.
    /// </summary>
    public void AddLocalUserState(Selrolor.MinisRun.UserStateData newStateData) {
        var index = StateComponentsLookup.LocalUserState;
        var component = (LocalUserStateComponent)CreateComponent(index, typeof(LocalUserStateComponent));
        component.StateData = newStateData;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts newStateData on the slot, adding the component if the entity has none.
    /// </summary>
    public void ReplaceLocalUserState(Selrolor.MinisRun.UserStateData newStateData) {
        var index = StateComponentsLookup.LocalUserState;
        var component = (LocalUserStateComponent)CreateComponent(index, typeof(LocalUserStateComponent));
        component.StateData = newStateData;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalUserState() {
        RemoveComponent(StateComponentsLookup.LocalUserState);
    }

    /// <summary>
    /// Reads the product id of the logged buy request, as the type name spells it. It throws on an
    /// empty slot.
    /// </summary>
    public LogValvaTorIapBuyRequestComponent logValvaTorIapBuyRequest { get { return (LogValvaTorIapBuyRequestComponent)GetComponent(StateComponentsLookup.LogValvaTorIapBuyRequest); } }
    public bool hasLogValvaTorIapBuyRequest { get { return HasComponent(StateComponentsLookup.LogValvaTorIapBuyRequest); } }

    /// <summary>
    /// Stores productId as given. A second Add while the component exists throws.
    /// </summary>
    public void AddLogValvaTorIapBuyRequest(string newProductId) {
        var index = StateComponentsLookup.LogValvaTorIapBuyRequest;
        var component = (LogValvaTorIapBuyRequestComponent)CreateComponent(index, typeof(LogValvaTorIapBuyRequestComponent));
        component.productId = newProductId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets productId, adding the component if absent.
    /// </summary>
    public void ReplaceLogValvaTorIapBuyRequest(string newProductId) {
        var index = StateComponentsLookup.LogValvaTorIapBuyRequest;
        var component = (LogValvaTorIapBuyRequestComponent)CreateComponent(index, typeof(LogValvaTorIapBuyRequestComponent));
        component.productId = newProductId;
        ReplaceComponent(index, component);
    }

    public void RemoveLogValvaTorIapBuyRequest() {
        RemoveComponent(StateComponentsLookup.LogValvaTorIapBuyRequest);
    }

    /// <summary>
    /// Reads the map from int to lists of LevelElementCount, named as the type spells it.
    /// </summary>
    public MissionBalancigDataTokensInfoComponent missionBalancigDataTokensInfo { get { return (MissionBalancigDataTokensInfoComponent)GetComponent(StateComponentsLookup.MissionBalancigDataTokensInfo); } }
    public bool hasMissionBalancigDataTokensInfo { get { return HasComponent(StateComponentsLookup.MissionBalancigDataTokensInfo); } }

    /// <summary>
    /// Attaches the nested map as given. Neither the outer map nor its lists are checked for null
    /// or emptiness here.
    /// </summary>
    public void AddMissionBalancigDataTokensInfo(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Selrolor.MinisRun.LevelElementCount>> newTokensInfo) {
        var index = StateComponentsLookup.MissionBalancigDataTokensInfo;
        var component = (MissionBalancigDataTokensInfoComponent)CreateComponent(index, typeof(MissionBalancigDataTokensInfoComponent));
        component.TokensInfo = newTokensInfo;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the tokens map, or adds it when the entity has none.
    /// </summary>
    public void ReplaceMissionBalancigDataTokensInfo(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Selrolor.MinisRun.LevelElementCount>> newTokensInfo) {
        var index = StateComponentsLookup.MissionBalancigDataTokensInfo;
        var component = (MissionBalancigDataTokensInfoComponent)CreateComponent(index, typeof(MissionBalancigDataTokensInfoComponent));
        component.TokensInfo = newTokensInfo;
        ReplaceComponent(index, component);
    }

    public void RemoveMissionBalancigDataTokensInfo() {
        RemoveComponent(StateComponentsLookup.MissionBalancigDataTokensInfo);
    }

    /// <summary>
    /// Reads the MissionsBalancingData map keyed by int. It throws on an empty slot.
    /// </summary>
    public MissionBalancingDataComponent missionBalancingData { get { return (MissionBalancingDataComponent)GetComponent(StateComponentsLookup.MissionBalancingData); } }
    public bool hasMissionBalancingData { get { return HasComponent(StateComponentsLookup.MissionBalancingData); } }

    /// <summary>
    /// Attaches the map. An empty dictionary still counts as present.
    /// </summary>
    public void AddMissionBalancingData(System.Collections.Generic.Dictionary<int, MissionsBalancingData> newMap) {
        var index = StateComponentsLookup.MissionBalancingData;
        var component = (MissionBalancingDataComponent)CreateComponent(index, typeof(MissionBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts newMap on the slot, adding the component if missing.
    /// </summary>
    public void ReplaceMissionBalancingData(System.Collections.Generic.Dictionary<int, MissionsBalancingData> newMap) {
        var index = StateComponentsLookup.MissionBalancingData;
        var component = (MissionBalancingDataComponent)CreateComponent(index, typeof(MissionBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveMissionBalancingData() {
        RemoveComponent(StateComponentsLookup.MissionBalancingData);
    }

    /// <summary>
    /// Reads the MissionChestsBalancingData map from its slot.
    /// </summary>
    public MissionChestsBalancingDataComponent missionChestsBalancingData { get { return (MissionChestsBalancingDataComponent)GetComponent(StateComponentsLookup.MissionChestsBalancingData); } }
    public bool hasMissionChestsBalancingData { get { return HasComponent(StateComponentsLookup.MissionChestsBalancingData); } }

    /// <summary>
    /// Attaches the map as given, with no checks on its contents.
    /// </summary>
    public void AddMissionChestsBalancingData(System.Collections.Generic.Dictionary<int, MissionChestsBalancingData> newMap) {
        var index = StateComponentsLookup.MissionChestsBalancingData;
        var component = (MissionChestsBalancingDataComponent)CreateComponent(index, typeof(MissionChestsBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the map, or adds it when absent.
    /// </summary>
    public void ReplaceMissionChestsBalancingData(System.Collections.Generic.Dictionary<int, MissionChestsBalancingData> newMap) {
        var index = StateComponentsLookup.MissionChestsBalancingData;
        var component = (MissionChestsBalancingDataComponent)CreateComponent(index, typeof(MissionChestsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    public void RemoveMissionChestsBalancingData() {
        RemoveComponent(StateComponentsLookup.MissionChestsBalancingData);
    }

    /// <summary>
    /// Flag for the MoveTargetToTopAction slot. Reading it only tests whether the slot is filled.
    /// </summary>
    public bool isMoveTargetToTopAction {
        get { return HasComponent(StateComponentsLookup.MoveTargetToTopAction); }
        set {
            // Skips the work when the flag already has the requested value, which keeps
            // AddComponent and RemoveComponent from throwing on repeated sets.
            if (value != isMoveTargetToTopAction) {
                var index = StateComponentsLookup.MoveTargetToTopAction;
                if (value) {
                    // Reuses a pooled instance when the pool has one. Otherwise it adds
                    // moveTargetToTopActionComponent, with no allocation in this setter.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : moveTargetToTopActionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the MuteMusic component. Whether the slot is filled and the Mute value are separate
    /// facts: an entity can have the component with Mute false.
    /// </summary>
    public MuteMusicComponent muteMusic { get { return (MuteMusicComponent)GetComponent(StateComponentsLookup.MuteMusic); } }
    public bool hasMuteMusic { get { return HasComponent(StateComponentsLookup.MuteMusic); } }

    /// <summary>
    /// Attaches a MuteMusic component carrying newMute. A false value is still stored as a present
    /// component, and adding while one exists throws in Entitas.
    /// </summary>
    public void AddMuteMusic(bool newMute) {
        var index = StateComponentsLookup.MuteMusic;
        // The instance may come from the pool with an old Mute value, so the field is always set
        // before AddComponent.
        var component = (MuteMusicComponent)CreateComponent(index, typeof(MuteMusicComponent));
        component.Mute = newMute;
        AddComponent(index, component);
    }
}
