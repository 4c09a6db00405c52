/*
 * Gives GameEntity named accessors over the Entitas component slots 0 to 33, so callers use typed
 * properties and methods instead of raw slot numbers. Data components all follow one path:
 * CreateComponent supplies an instance for the slot, the new values are written into it, and
 * AddComponent or ReplaceComponent attaches it, which raises the entity's change events that
 * groups and reactive systems observe. Flag components carry no data and are switched on or off
 * through a bool property. Listener slots hold either one listener or a list of listeners; the
 * list variants edit that list in place and then re-attach it through Replace so the change is
 * still reported.
 */
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;
using Entitas;

public sealed partial class GameEntity : Entitas.Entity, IAsyncRequestEntity, IChestCollectedListenerEntity, IChestTouchedListenerEntity, ICoinsListenerEntity, IDestroyedEntity, IRaccoonIntrosListenerEntity, IStaminasListenerEntity, ITutorialsListenerEntity {

    /// <summary>
    /// Casts whatever sits in slot 0 to its component type. Entitas throws when the slot is empty,
    /// so check hasAbilityActivated first. Every index in this class must match the slot the rest
    /// of the program uses for the same type, or this cast fails.
    /// </summary>
    public AbilityActivatedComponent abilityActivated { get { return (AbilityActivatedComponent)GetComponent(0); } }
    /// <summary>
    /// True only while slot 0 is filled; this guards both the getter above and
    /// RemoveAbilityActivated, which also fails on an empty slot.
    /// </summary>
    public bool hasAbilityActivated { get { return HasComponent(0); } }

    /// <summary>
    /// Attaches a new component carrying the given AbilityType. AddComponent requires the slot to
    /// be empty, so a second call without a remove in between throws; use ReplaceAbilityActivated
    /// when the component may already be present.
    /// </summary>
    public void AddAbilityActivated(AbilityType newAbilityType) {
        var index = 0;
        // CreateComponent pops an instance from slot 0's pool when one is available, otherwise it
        // constructs one. A reused instance still holds the values it had before, which is why
        // each field is assigned before the component is attached.
        var component = (AbilityActivatedComponent)CreateComponent(index, typeof(AbilityActivatedComponent));
        component.AbilityType = newAbilityType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 0 is filled: when empty it acts as an add, and when filled it
    /// swaps in the new instance, raises a replaced event and returns the displaced instance to the
    /// pool. The attached component is never edited in place, so observers always receive a
    /// notification.
    /// </summary>
    public void ReplaceAbilityActivated(AbilityType newAbilityType) {
        var index = 0;
        var component = (AbilityActivatedComponent)CreateComponent(index, typeof(AbilityActivatedComponent));
        component.AbilityType = newAbilityType;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches slot 0 and returns the instance to the pool; it throws when the slot is already
    /// empty.
    /// </summary>
    public void RemoveAbilityActivated() {
        RemoveComponent(0);
    }

    /// <summary>
    /// The list in slot 1 is the collection of activated-ability listeners; the getter throws if
    /// the slot is empty.
    /// </summary>
    public AbilityActivatedListenerComponent abilityActivatedListener { get { return (AbilityActivatedListenerComponent)GetComponent(1); } }
    public bool hasAbilityActivatedListener { get { return HasComponent(1); } }

    /// <summary>
    /// Stores the caller's list object itself, not a copy. The single-listener overloads below add
    /// to and remove from this same list, so changes made through the caller's reference appear
    /// here as well.
    /// </summary>
    public void AddAbilityActivatedListener(System.Collections.Generic.List<IAbilityActivatedListener> newValue) {
        var index = 1;
        var component = (AbilityActivatedListenerComponent)CreateComponent(index, typeof(AbilityActivatedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Re-attaches a list, usually the one already held, so that a change to its contents is
    /// announced through a replaced event.
    /// </summary>
    public void ReplaceAbilityActivatedListener(System.Collections.Generic.List<IAbilityActivatedListener> newValue) {
        var index = 1;
        var component = (AbilityActivatedListenerComponent)CreateComponent(index, typeof(AbilityActivatedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityActivatedListener() {
        RemoveComponent(1);
    }

    /// <summary>
    /// Adds one listener and creates the list on first use. Example: with slot 1 empty, a new list
    /// gets the listener and the Replace call attaches it as an add; with listeners [A, B] present,
    /// the same list grows to [A, B, C] in place and is re-attached. Nothing checks for duplicates,
    /// so adding A twice stores it twice.
    /// </summary>
    public void AddAbilityActivatedListener(IAbilityActivatedListener value) {
        var listeners = hasAbilityActivatedListener
            ? abilityActivatedListener.value
            : new System.Collections.Generic.List<IAbilityActivatedListener>();
        listeners.Add(value);
        // Replace runs even though the list was already changed in place: it attaches a new
        // component holding the same list and raises the event that tells observers the listener
        // set changed. It is also correct when the slot was empty, because Replace then adds.
        ReplaceAbilityActivatedListener(listeners);
    }

    /// <summary>
    /// Precondition: slot 1 must already be filled, since the getter is read without a has-check.
    /// List.Remove drops only the first matching entry and does nothing for a listener that is
    /// absent. Example: [A, B] minus A leaves [B] and is replaced; minus B then leaves [] and, with
    /// the default flag, the whole component is removed.
    /// </summary>
    public void RemoveAbilityActivatedListener(IAbilityActivatedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = abilityActivatedListener.value;
        listeners.Remove(value);
        // The count is tested after the removal. Passing false for removeComponentWhenEmpty keeps
        // a component holding an empty list attached, so hasAbilityActivatedListener stays true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAbilityActivatedListener();
        } else {
            ReplaceAbilityActivatedListener(listeners);
        }
    }

    /// <summary>
    /// Slot 2 carries a single float Factor; the getter throws when the slot is empty.
    /// </summary>
    public AbilityAgentComponent abilityAgent { get { return (AbilityAgentComponent)GetComponent(2); } }
    public bool hasAbilityAgent { get { return HasComponent(2); } }

    /// <summary>
    /// The factor is stored as given, with no range check, so zero or negative values pass through
    /// unchanged.
    /// </summary>
    public void AddAbilityAgent(float newFactor) {
        var index = 2;
        var component = (AbilityAgentComponent)CreateComponent(index, typeof(AbilityAgentComponent));
        component.Factor = newFactor;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new instance for each call, even when the factor is unchanged, so a replaced event
    /// fires every time.
    /// </summary>
    public void ReplaceAbilityAgent(float newFactor) {
        var index = 2;
        var component = (AbilityAgentComponent)CreateComponent(index, typeof(AbilityAgentComponent));
        component.Factor = newFactor;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityAgent() {
        RemoveComponent(2);
    }

    /// <summary>
    /// Flag in slot 3. Reading only tests whether the slot is filled. Writing acts only when the
    /// value changes, so setting true twice does not make AddComponent throw on a filled slot, and
    /// setting false on an unset flag does not call RemoveComponent on an empty one.
    /// </summary>
    public bool isAbilityAnimationTriggered {
        get { return HasComponent(3); }
        set {
            if (value != isAbilityAnimationTriggered) {
                var index = 3;
                if (value) {
                    // Prefers an instance from slot 3's pool; otherwise it attaches the single
                    // shared instance named abilityAnimationTriggeredComponent. One object can
                    // serve every entity because a flag has no fields to differ between them.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityAnimationTriggeredComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag detaches the instance and returns it to the pool, which is
                    // where the next true assignment finds it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the list-based listener slots, slot 4 holds exactly one listener. Add throws if one
    /// is already attached; Replace overwrites it, which drops the previous listener.
    /// </summary>
    public AbilityChangedListenerComponent abilityChangedListener { get { return (AbilityChangedListenerComponent)GetComponent(4); } }
    public bool hasAbilityChangedListener { get { return HasComponent(4); } }

    public void AddAbilityChangedListener(IAbilityChangedListener newListener) {
        var index = 4;
        var component = (AbilityChangedListenerComponent)CreateComponent(index, typeof(AbilityChangedListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceAbilityChangedListener(IAbilityChangedListener newListener) {
        var index = 4;
        var component = (AbilityChangedListenerComponent)CreateComponent(index, typeof(AbilityChangedListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityChangedListener() {
        RemoveComponent(4);
    }

    /// <summary>
    /// This member uses slot 6 and comes before slot 5 below. Placement in this file does not
    /// follow slot order; only the number passed to each call decides which slot is used.
    /// </summary>
    public AbilityChargingProgressChangedListenerComponent abilityChargingProgressChangedListener { get { return (AbilityChargingProgressChangedListenerComponent)GetComponent(6); } }
    public bool hasAbilityChargingProgressChangedListener { get { return HasComponent(6); } }

    /// <summary>
    /// Attaches the single charging-progress listener; a second Add without a remove throws, and
    /// Replace swaps the listener out.
    /// </summary>
    public void AddAbilityChargingProgressChangedListener(IAbilityChargingProgressChangedListener newListener) {
        var index = 6;
        var component = (AbilityChargingProgressChangedListenerComponent)CreateComponent(index, typeof(AbilityChargingProgressChangedListenerComponent));
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceAbilityChargingProgressChangedListener(IAbilityChargingProgressChangedListener newListener) {
        var index = 6;
        var component = (AbilityChargingProgressChangedListenerComponent)CreateComponent(index, typeof(AbilityChargingProgressChangedListenerComponent));
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityChargingProgressChangedListener() {
        RemoveComponent(6);
    }

    /// <summary>
    /// Slot 5 holds AbilityChargingProgress, whose type name lacks the Component suffix the other
    /// types use; the getter casts to that exact type.
    /// </summary>
    public AbilityChargingProgress abilityChargingProgress { get { return (AbilityChargingProgress)GetComponent(5); } }
    public bool hasAbilityChargingProgress { get { return HasComponent(5); } }

    /// <summary>
    /// Both fields are written on every call, and nothing checks that PercentCharged and TimeLeft
    /// agree with each other or stay in any range.
    /// </summary>
    public void AddAbilityChargingProgress(float newPercentCharged, float newTimeLeft) {
        var index = 5;
        var component = (AbilityChargingProgress)CreateComponent(index, typeof(AbilityChargingProgress));
        component.PercentCharged = newPercentCharged;
        component.TimeLeft = newTimeLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Because a new instance is built on each call, updating only one of the two values still
    /// requires passing the current value of the other, or that field is lost.
    /// </summary>
    public void ReplaceAbilityChargingProgress(float newPercentCharged, float newTimeLeft) {
        var index = 5;
        var component = (AbilityChargingProgress)CreateComponent(index, typeof(AbilityChargingProgress));
        component.PercentCharged = newPercentCharged;
        component.TimeLeft = newTimeLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityChargingProgress() {
        RemoveComponent(5);
    }

    /// <summary>
    /// Slot 7 holds one float, ChargingTime, stored without validation.
    /// </summary>
    public AbilityChargingTimeComponent abilityChargingTime { get { return (AbilityChargingTimeComponent)GetComponent(7); } }
    public bool hasAbilityChargingTime { get { return HasComponent(7); } }

    public void AddAbilityChargingTime(float newChargingTime) {
        var index = 7;
        var component = (AbilityChargingTimeComponent)CreateComponent(index, typeof(AbilityChargingTimeComponent));
        component.ChargingTime = newChargingTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing raises a replaced event and sends the old instance back to slot 7's pool.
    /// </summary>
    public void ReplaceAbilityChargingTime(float newChargingTime) {
        var index = 7;
        var component = (AbilityChargingTimeComponent)CreateComponent(index, typeof(AbilityChargingTimeComponent));
        component.ChargingTime = newChargingTime;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityChargingTime() {
        RemoveComponent(7);
    }

    /// <summary>
    /// Slot 8 holds the entity's AbilityType; this is separate from the activated and deactivated
    /// slots (0 and 10), which carry their own AbilityType values.
    /// </summary>
    public AbilityComponent ability { get { return (AbilityComponent)GetComponent(8); } }
    public bool hasAbility { get { return HasComponent(8); } }

    /// <summary>
    /// Throws if slot 8 is already filled; ReplaceAbility changes the type on an entity that
    /// already has one.
    /// </summary>
    public void AddAbility(AbilityType newAbilityType) {
        var index = 8;
        var component = (AbilityComponent)CreateComponent(index, typeof(AbilityComponent));
        component.AbilityType = newAbilityType;
        AddComponent(index, component);
    }

    public void ReplaceAbility(AbilityType newAbilityType) {
        var index = 8;
        var component = (AbilityComponent)CreateComponent(index, typeof(AbilityComponent));
        component.AbilityType = newAbilityType;
        ReplaceComponent(index, component);
    }

    public void RemoveAbility() {
        RemoveComponent(8);
    }

    /// <summary>
    /// Slot 9 holds a list of token names; the getter throws when the slot is empty.
    /// </summary>
    public AbilityCreateTokenComponent abilityCreateToken { get { return (AbilityCreateTokenComponent)GetComponent(9); } }
    public bool hasAbilityCreateToken { get { return HasComponent(9); } }

    /// <summary>
    /// The list object is stored by reference, so later changes to it through the caller's
    /// reference are visible on the entity without any component event being raised.
    /// </summary>
    public void AddAbilityCreateToken(System.Collections.Generic.List<string> newAvailableTokenNames) {
        var index = 9;
        var component = (AbilityCreateTokenComponent)CreateComponent(index, typeof(AbilityCreateTokenComponent));
        component.AvailableTokenNames = newAvailableTokenNames;
        AddComponent(index, component);
    }

    /// <summary>
    /// Re-attaching, even with the same list, is the way to make a change to the list contents
    /// visible to observers.
    /// </summary>
    public void ReplaceAbilityCreateToken(System.Collections.Generic.List<string> newAvailableTokenNames) {
        var index = 9;
        var component = (AbilityCreateTokenComponent)CreateComponent(index, typeof(AbilityCreateTokenComponent));
        component.AvailableTokenNames = newAvailableTokenNames;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityCreateToken() {
        RemoveComponent(9);
    }

    /// <summary>
    /// Slot 10 carries the AbilityType of a deactivation, in the same form as the activation in
    /// slot 0.
    /// </summary>
    public AbilityDeactivatedComponent abilityDeactivated { get { return (AbilityDeactivatedComponent)GetComponent(10); } }
    public bool hasAbilityDeactivated { get { return HasComponent(10); } }

    /// <summary>
    /// Throws on a filled slot; a second deactivation needs ReplaceAbilityDeactivated or a remove
    /// first.
    /// </summary>
    public void AddAbilityDeactivated(AbilityType newAbilityType) {
        var index = 10;
        var component = (AbilityDeactivatedComponent)CreateComponent(index, typeof(AbilityDeactivatedComponent));
        component.AbilityType = newAbilityType;
        AddComponent(index, component);
    }

    public void ReplaceAbilityDeactivated(AbilityType newAbilityType) {
        var index = 10;
        var component = (AbilityDeactivatedComponent)CreateComponent(index, typeof(AbilityDeactivatedComponent));
        component.AbilityType = newAbilityType;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityDeactivated() {
        RemoveComponent(10);
    }

    /// <summary>
    /// Listener list for deactivations in slot 11; it follows the same in-place editing rules as
    /// the activated-listener list in slot 1.
    /// </summary>
    public AbilityDeactivatedListenerComponent abilityDeactivatedListener { get { return (AbilityDeactivatedListenerComponent)GetComponent(11); } }
    public bool hasAbilityDeactivatedListener { get { return HasComponent(11); } }

    public void AddAbilityDeactivatedListener(System.Collections.Generic.List<IAbilityDeactivatedListener> newValue) {
        var index = 11;
        var component = (AbilityDeactivatedListenerComponent)CreateComponent(index, typeof(AbilityDeactivatedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAbilityDeactivatedListener(System.Collections.Generic.List<IAbilityDeactivatedListener> newValue) {
        var index = 11;
        var component = (AbilityDeactivatedListenerComponent)CreateComponent(index, typeof(AbilityDeactivatedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityDeactivatedListener() {
        RemoveComponent(11);
    }

    /// <summary>
    /// First use creates the list; later calls grow it in place and re-attach it through Replace.
    /// Duplicates are kept.
    /// </summary>
    public void AddAbilityDeactivatedListener(IAbilityDeactivatedListener value) {
        var listeners = hasAbilityDeactivatedListener
            ? abilityDeactivatedListener.value
            : new System.Collections.Generic.List<IAbilityDeactivatedListener>();
        listeners.Add(value);
        ReplaceAbilityDeactivatedListener(listeners);
    }

    /// <summary>
    /// Requires slot 11 to be filled, because the getter is read directly. Only the first match is
    /// removed; an empty list removes the component unless false is passed.
    /// </summary>
    public void RemoveAbilityDeactivatedListener(IAbilityDeactivatedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = abilityDeactivatedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAbilityDeactivatedListener();
        } else {
            ReplaceAbilityDeactivatedListener(listeners);
        }
    }

    /// <summary>
    /// Flag in slot 12. Setting the current value again does nothing, so repeated writes never
    /// reach AddComponent or RemoveComponent.
    /// </summary>
    public bool isAbilityDisable {
        get { return HasComponent(12); }
        set {
            if (value != isAbilityDisable) {
                var index = 12;
                if (value) {
                    // A pooled instance is used first; otherwise the shared
                    // abilityDisableComponent instance is attached.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityDisableComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag in slot 13, with the same change-only write rule as the other flags.
    /// </summary>
    public bool isAbilityDragonBlast {
        get { return HasComponent(13); }
        set {
            if (value != isAbilityDragonBlast) {
                var index = 13;
                if (value) {
                    // Falls back to the shared abilityDragonBlastComponent instance when slot 13's
                    // pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityDragonBlastComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 14 holds a float Duration; no check ties it to the progress value in slot 15.
    /// </summary>
    public AbilityDurationComponent abilityDuration { get { return (AbilityDurationComponent)GetComponent(14); } }
    public bool hasAbilityDuration { get { return HasComponent(14); } }

    public void AddAbilityDuration(float newDuration) {
        var index = 14;
        var component = (AbilityDurationComponent)CreateComponent(index, typeof(AbilityDurationComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each replace builds a new instance and raises a replaced event, even when the duration is
    /// unchanged.
    /// </summary>
    public void ReplaceAbilityDuration(float newDuration) {
        var index = 14;
        var component = (AbilityDurationComponent)CreateComponent(index, typeof(AbilityDurationComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityDuration() {
        RemoveComponent(14);
    }

    /// <summary>
    /// Slot 15 holds CurrentDuration as a float; nothing clamps it against the Duration in slot 14.
    /// </summary>
    public AbilityDurationProgressComponent abilityDurationProgress { get { return (AbilityDurationProgressComponent)GetComponent(15); } }
    public bool hasAbilityDurationProgress { get { return HasComponent(15); } }

    public void AddAbilityDurationProgress(float newCurrentDuration) {
        var index = 15;
        var component = (AbilityDurationProgressComponent)CreateComponent(index, typeof(AbilityDurationProgressComponent));
        component.CurrentDuration = newCurrentDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing is the path for repeated updates of this value, since Add throws once the slot is
    /// filled.
    /// </summary>
    public void ReplaceAbilityDurationProgress(float newCurrentDuration) {
        var index = 15;
        var component = (AbilityDurationProgressComponent)CreateComponent(index, typeof(AbilityDurationProgressComponent));
        component.CurrentDuration = newCurrentDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityDurationProgress() {
        RemoveComponent(15);
    }

    /// <summary>
    /// Listener list in slot 16 for duration progress; the getter throws when no listener has been
    /// added yet.
    /// </summary>
    public AbilityDurationProgressListenerComponent abilityDurationProgressListener { get { return (AbilityDurationProgressListenerComponent)GetComponent(16); } }
    public bool hasAbilityDurationProgressListener { get { return HasComponent(16); } }

    public void AddAbilityDurationProgressListener(System.Collections.Generic.List<IAbilityDurationProgressListener> newValue) {
        var index = 16;
        var component = (AbilityDurationProgressListenerComponent)CreateComponent(index, typeof(AbilityDurationProgressListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAbilityDurationProgressListener(System.Collections.Generic.List<IAbilityDurationProgressListener> newValue) {
        var index = 16;
        var component = (AbilityDurationProgressListenerComponent)CreateComponent(index, typeof(AbilityDurationProgressListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityDurationProgressListener() {
        RemoveComponent(16);
    }

    /// <summary>
    /// Example: with slot 16 empty, the first listener creates a one-element list; a second
    /// listener is appended to that same list and re-attached, so observers of slot 16 are notified
    /// each time.
    /// </summary>
    public void AddAbilityDurationProgressListener(IAbilityDurationProgressListener value) {
        var listeners = hasAbilityDurationProgressListener
            ? abilityDurationProgressListener.value
            : new System.Collections.Generic.List<IAbilityDurationProgressListener>();
        listeners.Add(value);
        ReplaceAbilityDurationProgressListener(listeners);
    }

    /// <summary>
    /// Reads the list without a has-check, so slot 16 must be filled. When the last listener is
    /// removed and the flag is left at true, the component goes away and
    /// hasAbilityDurationProgressListener becomes false.
    /// </summary>
    public void RemoveAbilityDurationProgressListener(IAbilityDurationProgressListener value, bool removeComponentWhenEmpty = true) {
        var listeners = abilityDurationProgressListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAbilityDurationProgressListener();
        } else {
            ReplaceAbilityDurationProgressListener(listeners);
        }
    }

    /// <summary>
    /// Slot 17 holds a single float Range, stored unvalidated.
    /// </summary>
    public AbilityFairyComponent abilityFairy { get { return (AbilityFairyComponent)GetComponent(17); } }
    public bool hasAbilityFairy { get { return HasComponent(17); } }

    public void AddAbilityFairy(float newRange) {
        var index = 17;
        var component = (AbilityFairyComponent)CreateComponent(index, typeof(AbilityFairyComponent));
        component.Range = newRange;
        AddComponent(index, component);
    }

    public void ReplaceAbilityFairy(float newRange) {
        var index = 17;
        var component = (AbilityFairyComponent)CreateComponent(index, typeof(AbilityFairyComponent));
        component.Range = newRange;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityFairy() {
        RemoveComponent(17);
    }

    /// <summary>
    /// Slot 18 holds a float Bonus; Add throws on a filled slot and Replace always succeeds.
    /// </summary>
    public AbilityFasterMovementComponent abilityFasterMovement { get { return (AbilityFasterMovementComponent)GetComponent(18); } }
    public bool hasAbilityFasterMovement { get { return HasComponent(18); } }

    public void AddAbilityFasterMovement(float newBonus) {
        var index = 18;
        var component = (AbilityFasterMovementComponent)CreateComponent(index, typeof(AbilityFasterMovementComponent));
        component.Bonus = newBonus;
        AddComponent(index, component);
    }

    public void ReplaceAbilityFasterMovement(float newBonus) {
        var index = 18;
        var component = (AbilityFasterMovementComponent)CreateComponent(index, typeof(AbilityFasterMovementComponent));
        component.Bonus = newBonus;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityFasterMovement() {
        RemoveComponent(18);
    }

    /// <summary>
    /// Slot 19 holds a float Factor.
    /// </summary>
    public AbilityFirefighterComponent abilityFirefighter { get { return (AbilityFirefighterComponent)GetComponent(19); } }
    public bool hasAbilityFirefighter { get { return HasComponent(19); } }

    public void AddAbilityFirefighter(float newFactor) {
        var index = 19;
        var component = (AbilityFirefighterComponent)CreateComponent(index, typeof(AbilityFirefighterComponent));
        component.Factor = newFactor;
        AddComponent(index, component);
    }

    public void ReplaceAbilityFirefighter(float newFactor) {
        var index = 19;
        var component = (AbilityFirefighterComponent)CreateComponent(index, typeof(AbilityFirefighterComponent));
        component.Factor = newFactor;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityFirefighter() {
        RemoveComponent(19);
    }

    /// <summary>
    /// Slot 20 holds a float Factor.
    /// </summary>
    public AbilityGiantSpeedupComponent abilityGiantSpeedup { get { return (AbilityGiantSpeedupComponent)GetComponent(20); } }
    public bool hasAbilityGiantSpeedup { get { return HasComponent(20); } }

    public void AddAbilityGiantSpeedup(float newFactor) {
        var index = 20;
        var component = (AbilityGiantSpeedupComponent)CreateComponent(index, typeof(AbilityGiantSpeedupComponent));
        component.Factor = newFactor;
        AddComponent(index, component);
    }

    public void ReplaceAbilityGiantSpeedup(float newFactor) {
        var index = 20;
        var component = (AbilityGiantSpeedupComponent)CreateComponent(index, typeof(AbilityGiantSpeedupComponent));
        component.Factor = newFactor;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityGiantSpeedup() {
        RemoveComponent(20);
    }

    /// <summary>
    /// Slot 21 holds a float Factor; like the other factor slots, it has no range check.
    /// </summary>
    public AbilityHamsterballComponent abilityHamsterball { get { return (AbilityHamsterballComponent)GetComponent(21); } }
    public bool hasAbilityHamsterball { get { return HasComponent(21); } }

    public void AddAbilityHamsterball(float newFactor) {
        var index = 21;
        var component = (AbilityHamsterballComponent)CreateComponent(index, typeof(AbilityHamsterballComponent));
        component.Factor = newFactor;
        AddComponent(index, component);
    }

    public void ReplaceAbilityHamsterball(float newFactor) {
        var index = 21;
        var component = (AbilityHamsterballComponent)CreateComponent(index, typeof(AbilityHamsterballComponent));
        component.Factor = newFactor;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityHamsterball() {
        RemoveComponent(21);
    }

    /// <summary>
    /// Flag in slot 22; writes act only when the value changes.
    /// </summary>
    public bool isAbilityLookAtTarget {
        get { return HasComponent(22); }
        set {
            if (value != isAbilityLookAtTarget) {
                var index = 22;
                if (value) {
                    // Falls back to the shared abilityLookAtTargetComponent instance when slot
                    // 22's pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityLookAtTargetComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag in slot 23; writes act only when the value changes.
    /// </summary>
    public bool isAbilityMagnetized {
        get { return HasComponent(23); }
        set {
            if (value != isAbilityMagnetized) {
                var index = 23;
                if (value) {
                    // Falls back to the shared abilityMagnetizedComponent instance when slot 23's
                    // pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityMagnetizedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 24 holds AbilityObstacleRange, another type without the Component suffix, with two
    /// floats.
    /// </summary>
    public AbilityObstacleRange abilityObstacleRange { get { return (AbilityObstacleRange)GetComponent(24); } }
    public bool hasAbilityObstacleRange { get { return HasComponent(24); } }

    /// <summary>
    /// Radius and OffsetFromCenter are written together; neither is checked for sign or range.
    /// </summary>
    public void AddAbilityObstacleRange(float newRadius, float newOffsetFromCenter) {
        var index = 24;
        var component = (AbilityObstacleRange)CreateComponent(index, typeof(AbilityObstacleRange));
        component.Radius = newRadius;
        component.OffsetFromCenter = newOffsetFromCenter;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new instance is built on each call, so both values must be supplied even when only one
    /// changes.
    /// </summary>
    public void ReplaceAbilityObstacleRange(float newRadius, float newOffsetFromCenter) {
        var index = 24;
        var component = (AbilityObstacleRange)CreateComponent(index, typeof(AbilityObstacleRange));
        component.Radius = newRadius;
        component.OffsetFromCenter = newOffsetFromCenter;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityObstacleRange() {
        RemoveComponent(24);
    }

    /// <summary>
    /// Slot 25 holds a float Multiplier, stored as given.
    /// </summary>
    public AbilityPoliceCarComponent abilityPoliceCar { get { return (AbilityPoliceCarComponent)GetComponent(25); } }
    public bool hasAbilityPoliceCar { get { return HasComponent(25); } }

    public void AddAbilityPoliceCar(float newMultiplier) {
        var index = 25;
        var component = (AbilityPoliceCarComponent)CreateComponent(index, typeof(AbilityPoliceCarComponent));
        component.Multiplier = newMultiplier;
        AddComponent(index, component);
    }

    public void ReplaceAbilityPoliceCar(float newMultiplier) {
        var index = 25;
        var component = (AbilityPoliceCarComponent)CreateComponent(index, typeof(AbilityPoliceCarComponent));
        component.Multiplier = newMultiplier;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityPoliceCar() {
        RemoveComponent(25);
    }

    /// <summary>
    /// Flag in slot 26; writes act only when the value changes.
    /// </summary>
    public bool isAbilityRandomPowerup {
        get { return HasComponent(26); }
        set {
            if (value != isAbilityRandomPowerup) {
                var index = 26;
                if (value) {
                    // Falls back to the shared abilityRandomPowerupComponent instance when slot
                    // 26's pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityRandomPowerupComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 27 holds a float StaminaFactor; no range check.
    /// </summary>
    public AbilityResurrectComponent abilityResurrect { get { return (AbilityResurrectComponent)GetComponent(27); } }
    public bool hasAbilityResurrect { get { return HasComponent(27); } }

    public void AddAbilityResurrect(float newStaminaFactor) {
        var index = 27;
        var component = (AbilityResurrectComponent)CreateComponent(index, typeof(AbilityResurrectComponent));
        component.StaminaFactor = newStaminaFactor;
        AddComponent(index, component);
    }

    public void ReplaceAbilityResurrect(float newStaminaFactor) {
        var index = 27;
        var component = (AbilityResurrectComponent)CreateComponent(index, typeof(AbilityResurrectComponent));
        component.StaminaFactor = newStaminaFactor;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityResurrect() {
        RemoveComponent(27);
    }

    /// <summary>
    /// Flag in slot 28; writes act only when the value changes.
    /// </summary>
    public bool isAbilityRun {
        get { return HasComponent(28); }
        set {
            if (value != isAbilityRun) {
                var index = 28;
                if (value) {
                    // Falls back to the shared abilityRunComponent instance when slot 28's pool is
                    // empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : abilityRunComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 29 holds an int Amount, the only integer payload among these ability slots.
    /// </summary>
    public AbilityScoreBonusComponent abilityScoreBonus { get { return (AbilityScoreBonusComponent)GetComponent(29); } }
    public bool hasAbilityScoreBonus { get { return HasComponent(29); } }

    /// <summary>
    /// Negative or zero amounts are stored unchanged.
    /// </summary>
    public void AddAbilityScoreBonus(int newAmount) {
        var index = 29;
        var component = (AbilityScoreBonusComponent)CreateComponent(index, typeof(AbilityScoreBonusComponent));
        component.Amount = newAmount;
        AddComponent(index, component);
    }

    public void ReplaceAbilityScoreBonus(int newAmount) {
        var index = 29;
        var component = (AbilityScoreBonusComponent)CreateComponent(index, typeof(AbilityScoreBonusComponent));
        component.Amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityScoreBonus() {
        RemoveComponent(29);
    }

    /// <summary>
    /// Slot 30 holds its own float Duration, separate from the duration in slot 14.
    /// </summary>
    public AbilityShieldComponent abilityShield { get { return (AbilityShieldComponent)GetComponent(30); } }
    public bool hasAbilityShield { get { return HasComponent(30); } }

    public void AddAbilityShield(float newDuration) {
        var index = 30;
        var component = (AbilityShieldComponent)CreateComponent(index, typeof(AbilityShieldComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceAbilityShield(float newDuration) {
        var index = 30;
        var component = (AbilityShieldComponent)CreateComponent(index, typeof(AbilityShieldComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityShield() {
        RemoveComponent(30);
    }

    /// <summary>
    /// Slot 31 holds three fields: the element name, the speed and whether to look at the target.
    /// </summary>
    public AbilityShootingComponent abilityShooting { get { return (AbilityShootingComponent)GetComponent(31); } }
    public bool hasAbilityShooting { get { return HasComponent(31); } }

    /// <summary>
    /// All three fields are written before attaching, so no value left in a pooled instance
    /// survives; the name string is stored as given, including null.
    /// </summary>
    public void AddAbilityShooting(string newShootingElementName, float newSpeed, bool newLookAtTarget) {
        var index = 31;
        var component = (AbilityShootingComponent)CreateComponent(index, typeof(AbilityShootingComponent));
        component.ShootingElementName = newShootingElementName;
        component.Speed = newSpeed;
        component.LookAtTarget = newLookAtTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing requires all three values again, because a new instance replaces the whole
    /// component.
    /// </summary>
    public void ReplaceAbilityShooting(string newShootingElementName, float newSpeed, bool newLookAtTarget) {
        var index = 31;
        var component = (AbilityShootingComponent)CreateComponent(index, typeof(AbilityShootingComponent));
        component.ShootingElementName = newShootingElementName;
        component.Speed = newSpeed;
        component.LookAtTarget = newLookAtTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityShooting() {
        RemoveComponent(31);
    }

    /// <summary>
    /// Slot 32 holds a speed and a reference to another GameEntity as the target.
    /// </summary>
    public AbilityShotComponent abilityShot { get { return (AbilityShotComponent)GetComponent(32); } }
    public bool hasAbilityShot { get { return HasComponent(32); } }

    /// <summary>
    /// Stores the target entity reference itself; the target is neither copied nor checked, so a
    /// null target is accepted.
    /// </summary>
    public void AddAbilityShot(float newSpeed, GameEntity newTarget) {
        var index = 32;
        var component = (AbilityShotComponent)CreateComponent(index, typeof(AbilityShotComponent));
        component.Speed = newSpeed;
        component.Target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing can point the shot at a different target entity; the displaced component returns
    /// to the pool.
    /// </summary>
    public void ReplaceAbilityShot(float newSpeed, GameEntity newTarget) {
        var index = 32;
        var component = (AbilityShotComponent)CreateComponent(index, typeof(AbilityShotComponent));
        component.Speed = newSpeed;
        component.Target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveAbilityShot() {
        RemoveComponent(32);
    }

    /// <summary>
    /// Slot 33 holds a float Distance; the getter throws when the slot is empty.
    /// </summary>
    public AbilityShotDistanceLeftComponent abilityShotDistanceLeft { get { return (AbilityShotDistanceLeftComponent)GetComponent(33); } }
    public bool hasAbilityShotDistanceLeft { get { return HasComponent(33); } }

    /// <summary>
    /// Throws if slot 33 is already filled; the distance is stored without a range check.
    /// </summary>
    public void AddAbilityShotDistanceLeft(float newDistance) {
        var index = 33;
        var component = (AbilityShotDistanceLeftComponent)CreateComponent(index, typeof(AbilityShotDistanceLeftComponent));
        component.Distance = newDistance;
        AddComponent(index, component);
    }
}
