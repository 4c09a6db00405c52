/*
 * Gives GameEntity typed accessors for a run of Entitas components, so callers can read, add,
 * replace and remove component data through methods instead of raw component indexes. Each data
 * component uses the same pattern. A getter casts GetComponent at its GameComponentsLookup index,
 * a has-property tests for it, and Add/Replace methods get an instance from CreateComponent, fill
 * every field, then pass it to AddComponent or ReplaceComponent. Marker components that take no
 * arguments are exposed as bool properties whose setter adds or removes the component. All state
 * lives in the entity's component slots, so the Entitas rules for add, replace and remove apply to
 * every member.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Selrolor.MinisRun;

public sealed partial class GameEntity : Entitas.Entity, IAsyncRequestEntity, IChestCollectedListenerEntity, IChestTouchedListenerEntity, ICoinsListenerEntity, IDestroyedEntity, IRaccoonIntrosListenerEntity, IStaminasListenerEntity, ITutorialsListenerEntity
{
	/// <summary>
	/// Works whether or not the entity already has the component. Entitas ReplaceComponent adds the
	/// component when it is absent; otherwise it swaps in the new instance and raises a replaced
	/// event, which reactive systems watching this index will see.
	/// </summary>
	public void ReplaceAbilityShotDistanceLeft(float newDistance) {
		var index = GameComponentsLookup.AbilityShotDistanceLeft;
		// CreateComponent may hand back a pooled instance that still holds values from an earlier
		// use, so the Distance assignment below must stay. Any field later added to the component
		// must also be set here, or stale data leaks through.
		var component = (AbilityShotDistanceLeftComponent)CreateComponent(index, typeof(AbilityShotDistanceLeftComponent));
		component.Distance = newDistance;
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Entitas RemoveComponent throws when the component is missing, so callers that are unsure
	/// should check first.
	/// </summary>
	public void RemoveAbilityShotDistanceLeft() {
		RemoveComponent(GameComponentsLookup.AbilityShotDistanceLeft);
	}

	/// <summary>
	/// GetComponent throws instead of returning null when the component is absent, so test
	/// hasAbilityShotTargetReached before reading this.
	/// </summary>
	public AbilityShotTargetReachedComponent abilityShotTargetReached { get { return (AbilityShotTargetReachedComponent)GetComponent(GameComponentsLookup.AbilityShotTargetReached); } }
	public bool hasAbilityShotTargetReached { get { return HasComponent(GameComponentsLookup.AbilityShotTargetReached); } }

	/// <summary>
	/// AddComponent throws if the entity already holds this component, so use
	/// ReplaceAbilityShotTargetReached to overwrite it. Target stores a reference to the other
	/// GameEntity object; it does not copy that entity's components.
	/// </summary>
	public void AddAbilityShotTargetReached(GameEntity newTarget) {
		var index = GameComponentsLookup.AbilityShotTargetReached;
		var component = (AbilityShotTargetReachedComponent)CreateComponent(index, typeof(AbilityShotTargetReachedComponent));
		component.Target = newTarget;
		AddComponent(index, component);
	}

	/// <summary>
	/// Target is assigned on a fresh or pooled instance before the swap, so no earlier target
	/// survives on the new component.
	/// </summary>
	public void ReplaceAbilityShotTargetReached(GameEntity newTarget) {
		var index = GameComponentsLookup.AbilityShotTargetReached;
		var component = (AbilityShotTargetReachedComponent)CreateComponent(index, typeof(AbilityShotTargetReachedComponent));
		component.Target = newTarget;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilityShotTargetReached() {
		RemoveComponent(GameComponentsLookup.AbilityShotTargetReached);
	}

	public AbilitySkateComponent abilitySkate { get { return (AbilitySkateComponent)GetComponent(GameComponentsLookup.AbilitySkate); } }
	public bool hasAbilitySkate { get { return HasComponent(GameComponentsLookup.AbilitySkate); } }

	/// <summary>
	/// Factor is stored exactly as passed. No range check happens here, so a zero or negative
	/// factor reaches every reader of the component unchanged.
	/// </summary>
	public void AddAbilitySkate(float newFactor) {
		var index = GameComponentsLookup.AbilitySkate;
		var component = (AbilitySkateComponent)CreateComponent(index, typeof(AbilitySkateComponent));
		component.Factor = newFactor;
		AddComponent(index, component);
	}

	/// <summary>
	/// There is no equality short-circuit. Replacing with the same factor still installs a new
	/// instance and raises a replaced event.
	/// </summary>
	public void ReplaceAbilitySkate(float newFactor) {
		var index = GameComponentsLookup.AbilitySkate;
		var component = (AbilitySkateComponent)CreateComponent(index, typeof(AbilitySkateComponent));
		component.Factor = newFactor;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilitySkate() {
		RemoveComponent(GameComponentsLookup.AbilitySkate);
	}

	public AbilitySpeedupComponent abilitySpeedup { get { return (AbilitySpeedupComponent)GetComponent(GameComponentsLookup.AbilitySpeedup); } }
	public bool hasAbilitySpeedup { get { return HasComponent(GameComponentsLookup.AbilitySpeedup); } }

	/// <summary>
	/// Add throws when the entity already has a speedup. To stack or refresh a speedup, compute the
	/// new multiplier and call ReplaceAbilitySpeedup.
	/// </summary>
	public void AddAbilitySpeedup(float newMultiplier) {
		var index = GameComponentsLookup.AbilitySpeedup;
		var component = (AbilitySpeedupComponent)CreateComponent(index, typeof(AbilitySpeedupComponent));
		component.Multiplier = newMultiplier;
		AddComponent(index, component);
	}

	public void ReplaceAbilitySpeedup(float newMultiplier) {
		var index = GameComponentsLookup.AbilitySpeedup;
		var component = (AbilitySpeedupComponent)CreateComponent(index, typeof(AbilitySpeedupComponent));
		component.Multiplier = newMultiplier;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilitySpeedup() {
		RemoveComponent(GameComponentsLookup.AbilitySpeedup);
	}

	/// <summary>
	/// A bool view over a marker component: reading it checks for the component, and setting it
	/// adds or removes the component. The entity holds at most one instance at a time.
	/// </summary>
	public bool isAbilitySpot {
		get { return HasComponent(GameComponentsLookup.AbilitySpot); }
		set {
			// Comparing against the current state makes repeated sets do nothing. Without this
			// check, setting true twice would call AddComponent on a present component and throw,
			// and setting false twice would call RemoveComponent on a missing one.
			if (value != isAbilitySpot) {
				var index = GameComponentsLookup.AbilitySpot;
				if (value) {
					// Takes an instance from this index's pool when one is waiting, and otherwise
					// falls back to the abilitySpotComponent member. Nothing is assigned to the
					// instance, so either source works the same.
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: abilitySpotComponent;

					AddComponent(index, component);
				} else {
					// In Entitas, removal pushes the detached instance back into this index's
					// pool, and that is what the Pop above reuses later.
					RemoveComponent(index);
				}
			}
		}
	}

	public AbilityStateChangedListenerComponent abilityStateChangedListener { get { return (AbilityStateChangedListenerComponent)GetComponent(GameComponentsLookup.AbilityStateChangedListener); } }
	public bool hasAbilityStateChangedListener { get { return HasComponent(GameComponentsLookup.AbilityStateChangedListener); } }

	/// <summary>
	/// Holds exactly one listener. Unlike the list-based BigFootStompListener below, registering a
	/// second listener means calling Replace, which discards the first.
	/// </summary>
	public void AddAbilityStateChangedListener(IAbilityStateChangedListener newListener) {
		var index = GameComponentsLookup.AbilityStateChangedListener;
		var component = (AbilityStateChangedListenerComponent)CreateComponent(index, typeof(AbilityStateChangedListenerComponent));
		component.listener = newListener;
		AddComponent(index, component);
	}

	public void ReplaceAbilityStateChangedListener(IAbilityStateChangedListener newListener) {
		var index = GameComponentsLookup.AbilityStateChangedListener;
		var component = (AbilityStateChangedListenerComponent)CreateComponent(index, typeof(AbilityStateChangedListenerComponent));
		component.listener = newListener;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilityStateChangedListener() {
		RemoveComponent(GameComponentsLookup.AbilityStateChangedListener);
	}

	public AbilitySupermanComponent abilitySuperman { get { return (AbilitySupermanComponent)GetComponent(GameComponentsLookup.AbilitySuperman); } }
	public bool hasAbilitySuperman { get { return HasComponent(GameComponentsLookup.AbilitySuperman); } }

	/// <summary>
	/// Both Factor and Range are written before AddComponent. Observers are notified only after the
	/// component is attached, so they never see a half-filled instance.
	/// </summary>
	public void AddAbilitySuperman(float newFactor, float newRange) {
		var index = GameComponentsLookup.AbilitySuperman;
		var component = (AbilitySupermanComponent)CreateComponent(index, typeof(AbilitySupermanComponent));
		component.Factor = newFactor;
		component.Range = newRange;
		AddComponent(index, component);
	}

	/// <summary>
	/// Every field must be passed again even if only one changes. For example, to change only
	/// Range, pass the current abilitySuperman.Factor alongside the new range.
	/// </summary>
	public void ReplaceAbilitySuperman(float newFactor, float newRange) {
		var index = GameComponentsLookup.AbilitySuperman;
		var component = (AbilitySupermanComponent)CreateComponent(index, typeof(AbilitySupermanComponent));
		component.Factor = newFactor;
		component.Range = newRange;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilitySuperman() {
		RemoveComponent(GameComponentsLookup.AbilitySuperman);
	}

	public AbilitySurferComponent abilitySurfer { get { return (AbilitySurferComponent)GetComponent(GameComponentsLookup.AbilitySurfer); } }
	public bool hasAbilitySurfer { get { return HasComponent(GameComponentsLookup.AbilitySurfer); } }

	/// <summary>
	/// Same single-float shape as AbilitySkate, but it sits at its own lookup index, so an entity
	/// can carry both at once.
	/// </summary>
	public void AddAbilitySurfer(float newFactor) {
		var index = GameComponentsLookup.AbilitySurfer;
		var component = (AbilitySurferComponent)CreateComponent(index, typeof(AbilitySurferComponent));
		component.Factor = newFactor;
		AddComponent(index, component);
	}

	public void ReplaceAbilitySurfer(float newFactor) {
		var index = GameComponentsLookup.AbilitySurfer;
		var component = (AbilitySurferComponent)CreateComponent(index, typeof(AbilitySurferComponent));
		component.Factor = newFactor;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilitySurfer() {
		RemoveComponent(GameComponentsLookup.AbilitySurfer);
	}

	public AbilityTimerComponent abilityTimer { get { return (AbilityTimerComponent)GetComponent(GameComponentsLookup.AbilityTimer); } }
	public bool hasAbilityTimer { get { return HasComponent(GameComponentsLookup.AbilityTimer); } }

	/// <summary>
	/// Add throws if the entity already has a timer. Code that resets TimeLeft on an entity that
	/// may already have one should call ReplaceAbilityTimer.
	/// </summary>
	public void AddAbilityTimer(float newTimeLeft) {
		var index = GameComponentsLookup.AbilityTimer;
		var component = (AbilityTimerComponent)CreateComponent(index, typeof(AbilityTimerComponent));
		component.TimeLeft = newTimeLeft;
		AddComponent(index, component);
	}

	/// <summary>
	/// Each call creates a new instance and raises a replaced event. Lowering TimeLeft every frame
	/// through this method therefore produces one event per frame.
	/// </summary>
	public void ReplaceAbilityTimer(float newTimeLeft) {
		var index = GameComponentsLookup.AbilityTimer;
		var component = (AbilityTimerComponent)CreateComponent(index, typeof(AbilityTimerComponent));
		component.TimeLeft = newTimeLeft;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilityTimer() {
		RemoveComponent(GameComponentsLookup.AbilityTimer);
	}

	public AbilityTokenSpawnProbabilityComponent abilityTokenSpawnProbability { get { return (AbilityTokenSpawnProbabilityComponent)GetComponent(GameComponentsLookup.AbilityTokenSpawnProbability); } }
	public bool hasAbilityTokenSpawnProbability { get { return HasComponent(GameComponentsLookup.AbilityTokenSpawnProbability); } }

	/// <summary>
	/// Probability is stored raw. Nothing here clamps it to the 0 to 1 range.
	/// </summary>
	public void AddAbilityTokenSpawnProbability(float newProbability) {
		var index = GameComponentsLookup.AbilityTokenSpawnProbability;
		var component = (AbilityTokenSpawnProbabilityComponent)CreateComponent(index, typeof(AbilityTokenSpawnProbabilityComponent));
		component.Probability = newProbability;
		AddComponent(index, component);
	}

	public void ReplaceAbilityTokenSpawnProbability(float newProbability) {
		var index = GameComponentsLookup.AbilityTokenSpawnProbability;
		var component = (AbilityTokenSpawnProbabilityComponent)CreateComponent(index, typeof(AbilityTokenSpawnProbabilityComponent));
		component.Probability = newProbability;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilityTokenSpawnProbability() {
		RemoveComponent(GameComponentsLookup.AbilityTokenSpawnProbability);
	}

	/// <summary>
	/// Uses the same guarded toggle as isAbilitySpot. It falls back to the
	/// abilityTriggeredComponent member when this index's pool is empty.
	/// </summary>
	public bool isAbilityTriggered {
		get { return HasComponent(GameComponentsLookup.AbilityTriggered); }
		set {
			if (value != isAbilityTriggered) {
				var index = GameComponentsLookup.AbilityTriggered;
				if (value) {
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: abilityTriggeredComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}

	public AbilityUpgradeScoreComponent abilityUpgradeScore { get { return (AbilityUpgradeScoreComponent)GetComponent(GameComponentsLookup.AbilityUpgradeScore); } }
	public bool hasAbilityUpgradeScore { get { return HasComponent(GameComponentsLookup.AbilityUpgradeScore); } }

	/// <summary>
	/// The value is stored in a field named Distance, even though the component's name speaks of a
	/// score.
	/// </summary>
	public void AddAbilityUpgradeScore(float newDistance) {
		var index = GameComponentsLookup.AbilityUpgradeScore;
		var component = (AbilityUpgradeScoreComponent)CreateComponent(index, typeof(AbilityUpgradeScoreComponent));
		component.Distance = newDistance;
		AddComponent(index, component);
	}

	public void ReplaceAbilityUpgradeScore(float newDistance) {
		var index = GameComponentsLookup.AbilityUpgradeScore;
		var component = (AbilityUpgradeScoreComponent)CreateComponent(index, typeof(AbilityUpgradeScoreComponent));
		component.Distance = newDistance;
		ReplaceComponent(index, component);
	}

	public void RemoveAbilityUpgradeScore() {
		RemoveComponent(GameComponentsLookup.AbilityUpgradeScore);
	}

	/// <summary>
	/// Uses the same toggle rules as the other bool properties. Setting false removes the marker
	/// and returns its instance to the pool.
	/// </summary>
	public bool isAngryRun {
		get { return HasComponent(GameComponentsLookup.AngryRun); }
		set {
			if (value != isAngryRun) {
				var index = GameComponentsLookup.AngryRun;
				if (value) {
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: angryRunComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
    }

    public AssetComponent asset { get { return (AssetComponent)GetComponent(GameComponentsLookup.Asset); } }
    public bool hasAsset { get { return HasComponent(GameComponentsLookup.Asset); } }

    /// <summary>
    /// Only the name string is kept. A null or empty name is accepted without any check.
    /// </summary>
    public void AddAsset(string newName) {
    	var index = GameComponentsLookup.Asset;
    	var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
    	component.name = newName;
    	AddComponent(index, component);
    }

    public void ReplaceAsset(string newName) {
    	var index = GameComponentsLookup.Asset;
    	var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
    	component.name = newName;
    	ReplaceComponent(index, component);
    }

    public void RemoveAsset() {
    	RemoveComponent(GameComponentsLookup.Asset);
    }

    public AsyncRequestComponent asyncRequest { get { return (AsyncRequestComponent)GetComponent(GameComponentsLookup.AsyncRequest); } }
    public bool hasAsyncRequest { get { return HasComponent(GameComponentsLookup.AsyncRequest); } }

    /// <summary>
    /// Stores the Unity ResourceRequest and the callback together in one component, so a reader
    /// gets both at once. Both are kept as references; nothing here checks either for null or
    /// invokes the callback.
    /// </summary>
    public void AddAsyncRequest(ResourceRequest newRequest, Action newCallback) {
    	var index = GameComponentsLookup.AsyncRequest;
    	var component = (AsyncRequestComponent)CreateComponent(index, typeof(AsyncRequestComponent));
    	component.Request = newRequest;
    	component.callback = newCallback;
    	AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps both the request and the callback together. Passing a new request with the
    /// old callback requires reading asyncRequest.callback first.
    /// </summary>
    public void ReplaceAsyncRequest(ResourceRequest newRequest, Action newCallback) {
    	var index = GameComponentsLookup.AsyncRequest;
    	var component = (AsyncRequestComponent)CreateComponent(index, typeof(AsyncRequestComponent));
    	component.Request = newRequest;
    	component.callback = newCallback;
    	ReplaceComponent(index, component);
    }

    public void RemoveAsyncRequest() {
    	RemoveComponent(GameComponentsLookup.AsyncRequest);
    }

    public BgOverlayComponent bgOverlay { get { return (BgOverlayComponent)GetComponent(GameComponentsLookup.BgOverlay); } }
    public bool hasBgOverlay { get { return HasComponent(GameComponentsLookup.BgOverlay); } }

    /// <summary>
    /// Keeps a reference to a BackgroundOverlayBehaviour object. Removing the component only drops
    /// that reference and does not touch the behaviour.
    /// </summary>
    public void AddBgOverlay(BackgroundOverlayBehaviour newOverlay) {
    	var index = GameComponentsLookup.BgOverlay;
    	var component = (BgOverlayComponent)CreateComponent(index, typeof(BgOverlayComponent));
    	component.Overlay = newOverlay;
    	AddComponent(index, component);
    }

    public void ReplaceBgOverlay(BackgroundOverlayBehaviour newOverlay) {
    	var index = GameComponentsLookup.BgOverlay;
    	var component = (BgOverlayComponent)CreateComponent(index, typeof(BgOverlayComponent));
    	component.Overlay = newOverlay;
    	ReplaceComponent(index, component);
    }

    public void RemoveBgOverlay() {
    	RemoveComponent(GameComponentsLookup.BgOverlay);
    }

    /// <summary>
    /// Another guarded marker toggle. Its instance comes from the BigFootStomp pool, or from the
    /// bigFootStompComponent member when that pool is empty.
    /// </summary>
    public bool isBigFootStomp {
    	get { return HasComponent(GameComponentsLookup.BigFootStomp); }
    	set {
    		if (value != isBigFootStomp) {
    			var index = GameComponentsLookup.BigFootStomp;
    			if (value) {
    				var componentPool = GetComponentPool(index);
    				var component = componentPool.Count > 0
    						? componentPool.Pop()
    						: bigFootStompComponent;

    				AddComponent(index, component);
    			} else {
    				RemoveComponent(index);
    			}
    		}
    	}
    }

    public BigFootStompListenerComponent bigFootStompListener { get { return (BigFootStompListenerComponent)GetComponent(GameComponentsLookup.BigFootStompListener); } }
    public bool hasBigFootStompListener { get { return HasComponent(GameComponentsLookup.BigFootStompListener); } }

    /// <summary>
    /// Stores the caller's list object itself. Later changes made through that list show up in the
    /// component without any replaced event. The per-listener overloads below work on this same
    /// list.
    /// </summary>
    public void AddBigFootStompListener(List<IBigFootStompListener> newValue) {
    	var index = GameComponentsLookup.BigFootStompListener;
    	var component = (BigFootStompListenerComponent)CreateComponent(index, typeof(BigFootStompListenerComponent));
    	component.value = newValue;
    	AddComponent(index, component);
    }

    /// <summary>
    /// Any list passed here replaces the stored list reference entirely. Listeners kept only in the
    /// old list are no longer reachable through the component.
    /// </summary>
    public void ReplaceBigFootStompListener(List<IBigFootStompListener> newValue) {
    	var index = GameComponentsLookup.BigFootStompListener;
    	var component = (BigFootStompListenerComponent)CreateComponent(index, typeof(BigFootStompListenerComponent));
    	component.value = newValue;
    	ReplaceComponent(index, component);
    }

    public void RemoveBigFootStompListener() {
    	RemoveComponent(GameComponentsLookup.BigFootStompListener);
    }

    /// <summary>
    /// Appends one listener and leaves existing ones in place. For example, with [a] stored, adding
    /// b yields [a, b] in the same list object. With no component yet, a new one-element list is
    /// created.
    /// </summary>
    public void AddBigFootStompListener(IBigFootStompListener value) {
    	// Reuses the current list when the component exists. This is why the other list-based
    	// overload must not be used here: its AddComponent would throw on an entity that already
    	// has the component.
    	var list = hasBigFootStompListener ? bigFootStompListener.value : new List<IBigFootStompListener>();
    	list.Add(value);
    	// Uses Replace so the call works whether or not the component already exists. A replaced
    	// event is raised even when the list object is unchanged.
    	ReplaceBigFootStompListener(list);
    }

    /// <summary>
    /// Reads bigFootStompListener.value directly, so calling this on an entity without the
    /// component throws from GetComponent.
    /// </summary>
    public void RemoveBigFootStompListener(IBigFootStompListener value, bool removeComponentWhenEmpty = true) {
    	var list = bigFootStompListener.value;
    	// List.Remove deletes only the first matching entry and does nothing when the listener is
    	// absent. A listener added twice therefore needs two removals.
    	list.Remove(value);
    	// With removeComponentWhenEmpty set to false, an empty list stays attached and
    	// hasBigFootStompListener remains true. For example, [a] minus a with the default true
    	// detaches the component, while [a, b] minus a leaves [b] in place.
    	if (removeComponentWhenEmpty && list.Count == 0) {
    		RemoveBigFootStompListener();
    	} else {
    		ReplaceBigFootStompListener(list);
    	}
    }

    /// <summary>
    /// Guarded marker toggle. It falls back to the cameraAttachedComponent member when the pool is
    /// empty.
    /// </summary>
    public bool isCameraAttached {
    	get { return HasComponent(GameComponentsLookup.CameraAttached); }
    	set {
    		if (value != isCameraAttached) {
    			var index = GameComponentsLookup.CameraAttached;
    			if (value) {
    				var componentPool = GetComponentPool(index);
    				var component = componentPool.Count > 0
    						? componentPool.Pop()
    						: cameraAttachedComponent;

    				AddComponent(index, component);
    			} else {
    				RemoveComponent(index);
    			}
    		}
    	}
    }

    /// <summary>
    /// CameraStop is an independent marker from CameraAttached. Setting one does not change the
    /// other.
    /// </summary>
    public bool isCameraStop {
    	get { return HasComponent(GameComponentsLookup.CameraStop); }
    	set {
    		if (value != isCameraStop) {
    			var index = GameComponentsLookup.CameraStop;
    			if (value) {
    				var componentPool = GetComponentPool(index);
    				var component = componentPool.Count > 0
    						? componentPool.Pop()
    						: cameraStopComponent;

    				AddComponent(index, component);
    			} else {
    				RemoveComponent(index);
    			}
    		}
    	}
    }

    /// <summary>
    /// Guarded marker toggle. It falls back to the candyStoreComponent member when the pool is
    /// empty.
    /// </summary>
    public bool isCandyStore {
    	get { return HasComponent(GameComponentsLookup.CandyStore); }
    	set {
    		if (value != isCandyStore) {
    			var index = GameComponentsLookup.CandyStore;
    			if (value) {
    				var componentPool = GetComponentPool(index);
    				var component = componentPool.Count > 0
    						? componentPool.Pop()
    						: candyStoreComponent;

    				AddComponent(index, component);
    			} else {
    				RemoveComponent(index);
    			}
    		}
    	}
    }
    public ChangeCameraSizeTriggerComponent changeCameraSizeTrigger { get { return (ChangeCameraSizeTriggerComponent)GetComponent(GameComponentsLookup.ChangeCameraSizeTrigger); } }
    public bool hasChangeCameraSizeTrigger { get { return HasComponent(GameComponentsLookup.ChangeCameraSizeTrigger); } }

    /// <summary>
    /// Size is stored as passed, with no lower bound enforced here.
    /// </summary>
    public void AddChangeCameraSizeTrigger(float newSize) {
    	var index = GameComponentsLookup.ChangeCameraSizeTrigger;
    	var component = (ChangeCameraSizeTriggerComponent)CreateComponent(index, typeof(ChangeCameraSizeTriggerComponent));
    	component.Size = newSize;
    	AddComponent(index, component);
    }

    public void ReplaceChangeCameraSizeTrigger(float newSize) {
    	var index = GameComponentsLookup.ChangeCameraSizeTrigger;
    	var component = (ChangeCameraSizeTriggerComponent)CreateComponent(index, typeof(ChangeCameraSizeTriggerComponent));
    	component.Size = newSize;
    	ReplaceComponent(index, component);
    }

    public void RemoveChangeCameraSizeTrigger() {
    	RemoveComponent(GameComponentsLookup.ChangeCameraSizeTrigger);
    }

    public ChangeIntoCandiesComponent changeIntoCandies { get { return (ChangeIntoCandiesComponent)GetComponent(GameComponentsLookup.ChangeIntoCandies); } }
    public bool hasChangeIntoCandies { get { return HasComponent(GameComponentsLookup.ChangeIntoCandies); } }

    /// <summary>
    /// TokensToUse keeps the caller's list reference, while Offset is a Vector2 struct and is
    /// copied by value. Changing the list later affects the component, but changing the caller's
    /// vector does not.
    /// </summary>
    public void AddChangeIntoCandies(List<CollectibleType> newTokensToUse, Vector2 newOffset) {
    	var index = GameComponentsLookup.ChangeIntoCandies;
    	var component = (ChangeIntoCandiesComponent)CreateComponent(index, typeof(ChangeIntoCandiesComponent));
    	component.TokensToUse = newTokensToUse;
    	component.Offset = newOffset;
    	AddComponent(index, component);
    }

    public void ReplaceChangeIntoCandies(List<CollectibleType> newTokensToUse, Vector2 newOffset) {
    	var index = GameComponentsLookup.ChangeIntoCandies;
    	var component = (ChangeIntoCandiesComponent)CreateComponent(index, typeof(ChangeIntoCandiesComponent));
    	component.TokensToUse = newTokensToUse;
    	component.Offset = newOffset;
    	ReplaceComponent(index, component);
    }

    public void RemoveChangeIntoCandies() {
    	RemoveComponent(GameComponentsLookup.ChangeIntoCandies);
    }

    public ChangeScaleTimeComponent changeScaleTime { get { return (ChangeScaleTimeComponent)GetComponent(GameComponentsLookup.ChangeScaleTime); } }
    public bool hasChangeScaleTime { get { return HasComponent(GameComponentsLookup.ChangeScaleTime); } }

    /// <summary>
    /// All five parameters are floats and positional, so swapping two arguments still compiles. The
    /// order is initial scale, final scale, transition duration, slow-down duration, then timer.
    /// </summary>
    public void AddChangeScaleTime(float newInitialTimeScale, float newFinalTimeScale, float newTransitionDuration, float newSlowDownDuration, float newTimer) {
    	var index = GameComponentsLookup.ChangeScaleTime;
    	var component = (ChangeScaleTimeComponent)CreateComponent(index, typeof(ChangeScaleTimeComponent));
    	component.initialTimeScale = newInitialTimeScale;
    	component.finalTimeScale = newFinalTimeScale;
    	component.transitionDuration = newTransitionDuration;
    	component.slowDownDuration = newSlowDownDuration;
    	component.timer = newTimer;
    	AddComponent(index, component);
    }

    /// <summary>
    /// Every field is rewritten on replace. Advancing only the timer means passing the other four
    /// current values back unchanged.
    /// </summary>
    public void ReplaceChangeScaleTime(float newInitialTimeScale, float newFinalTimeScale, float newTransitionDuration, float newSlowDownDuration, float newTimer) {
    	var index = GameComponentsLookup.ChangeScaleTime;
    	var component = (ChangeScaleTimeComponent)CreateComponent(index, typeof(ChangeScaleTimeComponent));
    	component.initialTimeScale = newInitialTimeScale;
    	component.finalTimeScale = newFinalTimeScale;
    	component.transitionDuration = newTransitionDuration;
    	component.slowDownDuration = newSlowDownDuration;
    	component.timer = newTimer;
    	ReplaceComponent(index, component);
    }

    public void RemoveChangeScaleTime() {
    	RemoveComponent(GameComponentsLookup.ChangeScaleTime);
    }

    public ChangeWorldSkinComponent changeWorldSkin { get { return (ChangeWorldSkinComponent)GetComponent(GameComponentsLookup.ChangeWorldSkin); } }
    public bool hasChangeWorldSkin { get { return HasComponent(GameComponentsLookup.ChangeWorldSkin); } }

    /// <summary>
    /// WorldSuffix is stored as the raw string, with no check for null or empty.
    /// </summary>
    public void AddChangeWorldSkin(string newWorldSuffix) {
    	var index = GameComponentsLookup.ChangeWorldSkin;
    	var component = (ChangeWorldSkinComponent)CreateComponent(index, typeof(ChangeWorldSkinComponent));
    	component.WorldSuffix = newWorldSuffix;
    	AddComponent(index, component);
    }

    public void ReplaceChangeWorldSkin(string newWorldSuffix) {
    	var index = GameComponentsLookup.ChangeWorldSkin;
    	var component = (ChangeWorldSkinComponent)CreateComponent(index, typeof(ChangeWorldSkinComponent));
    	component.WorldSuffix = newWorldSuffix;
    	ReplaceComponent(index, component);
    }

    public void RemoveChangeWorldSkin() {
    	RemoveComponent(GameComponentsLookup.ChangeWorldSkin);
    }

    public ChangeWorldSpeedComponent changeWorldSpeed { get { return (ChangeWorldSpeedComponent)GetComponent(GameComponentsLookup.ChangeWorldSpeed); } }
    public bool hasChangeWorldSpeed { get { return HasComponent(GameComponentsLookup.ChangeWorldSpeed); } }

    /// <summary>
    /// Add throws if a speed change is already pending on the entity. Use ReplaceChangeWorldSpeed
    /// to overwrite it.
    /// </summary>
    public void AddChangeWorldSpeed(float newSpeed) {
    	var index = GameComponentsLookup.ChangeWorldSpeed;
    	var component = (ChangeWorldSpeedComponent)CreateComponent(index, typeof(ChangeWorldSpeedComponent));
    	component.Speed = newSpeed;
    	AddComponent(index, component);
    }

    public void ReplaceChangeWorldSpeed(float newSpeed) {
    	var index = GameComponentsLookup.ChangeWorldSpeed;
    	var component = (ChangeWorldSpeedComponent)CreateComponent(index, typeof(ChangeWorldSpeedComponent));
    	component.Speed = newSpeed;
    	ReplaceComponent(index, component);
    }

    public void RemoveChangeWorldSpeed() {
    	RemoveComponent(GameComponentsLookup.ChangeWorldSpeed);
    }
    public ChestCollectedListenerComponent chestCollectedListener { get { return (ChestCollectedListenerComponent)GetComponent(GameComponentsLookup.ChestCollectedListener); } }
	public bool hasChestCollectedListener { get { return HasComponent(GameComponentsLookup.ChestCollectedListener); } }

	/// <summary>
	/// Uses the same IChestListener type as ChestTouchedListener but occupies a separate index. One
	/// object can be registered under both, and each slot holds a single listener.
	/// </summary>
	public void AddChestCollectedListener(IChestListener newListener) {
		var index = GameComponentsLookup.ChestCollectedListener;
		var component = (ChestCollectedListenerComponent)CreateComponent(index, typeof(ChestCollectedListenerComponent));
		component.listener = newListener;
		AddComponent(index, component);
	}

	public void ReplaceChestCollectedListener(IChestListener newListener) {
		var index = GameComponentsLookup.ChestCollectedListener;
		var component = (ChestCollectedListenerComponent)CreateComponent(index, typeof(ChestCollectedListenerComponent));
		component.listener = newListener;
		ReplaceComponent(index, component);
	}

	public void RemoveChestCollectedListener() {
		RemoveComponent(GameComponentsLookup.ChestCollectedListener);
	}

	public ChestDataComponent chestData { get { return (ChestDataComponent)GetComponent(GameComponentsLookup.ChestData); } }
	public bool hasChestData { get { return HasComponent(GameComponentsLookup.ChestData); } }

	/// <summary>
	/// The Rarity value is copied into the component, so one chest entity carries exactly one
	/// rarity.
	/// </summary>
	public void AddChestData(Rarity newRarity) {
		var index = GameComponentsLookup.ChestData;
		var component = (ChestDataComponent)CreateComponent(index, typeof(ChestDataComponent));
		component.Rarity = newRarity;
		AddComponent(index, component);
	}

	public void ReplaceChestData(Rarity newRarity) {
		var index = GameComponentsLookup.ChestData;
		var component = (ChestDataComponent)CreateComponent(index, typeof(ChestDataComponent));
		component.Rarity = newRarity;
		ReplaceComponent(index, component);
	}

	public void RemoveChestData() {
		RemoveComponent(GameComponentsLookup.ChestData);
	}

	public ChestsCollectedListComponent chestsCollectedList { get { return (ChestsCollectedListComponent)GetComponent(GameComponentsLookup.ChestsCollectedList); } }
	public bool hasChestsCollectedList { get { return HasComponent(GameComponentsLookup.ChestsCollectedList); } }

	/// <summary>
	/// Stores the caller's List&lt;Rarity&gt; by reference. Adding to that list later changes the
	/// component's contents without raising a replaced event.
	/// </summary>
	public void AddChestsCollectedList(List<Rarity> newChestsList) {
		var index = GameComponentsLookup.ChestsCollectedList;
		var component = (ChestsCollectedListComponent)CreateComponent(index, typeof(ChestsCollectedListComponent));
		component.ChestsList = newChestsList;
		AddComponent(index, component);
	}

	/// <summary>
	/// To have observers see a new collected chest, call Replace after changing the list, even when
	/// passing the same list object.
	/// </summary>
	public void ReplaceChestsCollectedList(List<Rarity> newChestsList) {
		var index = GameComponentsLookup.ChestsCollectedList;
		var component = (ChestsCollectedListComponent)CreateComponent(index, typeof(ChestsCollectedListComponent));
		component.ChestsList = newChestsList;
		ReplaceComponent(index, component);
	}

	public void RemoveChestsCollectedList() {
		RemoveComponent(GameComponentsLookup.ChestsCollectedList);
	}

	public ChestsListComponent chestsList { get { return (ChestsListComponent)GetComponent(GameComponentsLookup.ChestsList); } }
	public bool hasChestsList { get { return HasComponent(GameComponentsLookup.ChestsList); } }

	/// <summary>
	/// This is a separate index from ChestsCollectedList. Passing the same list object to both
	/// would make them share their contents.
	/// </summary>
	public void AddChestsList(List<Rarity> newChestsList) {
		var index = GameComponentsLookup.ChestsList;
		var component = (ChestsListComponent)CreateComponent(index, typeof(ChestsListComponent));
		component.ChestsList = newChestsList;
		AddComponent(index, component);
	}

	public void ReplaceChestsList(List<Rarity> newChestsList) {
		var index = GameComponentsLookup.ChestsList;
		var component = (ChestsListComponent)CreateComponent(index, typeof(ChestsListComponent));
		component.ChestsList = newChestsList;
		ReplaceComponent(index, component);
	}

	public void RemoveChestsList() {
		RemoveComponent(GameComponentsLookup.ChestsList);
	}

	public ChestTouchedListenerComponent chestTouchedListener { get { return (ChestTouchedListenerComponent)GetComponent(GameComponentsLookup.ChestTouchedListener); } }
	public bool hasChestTouchedListener { get { return HasComponent(GameComponentsLookup.ChestTouchedListener); } }

	/// <summary>
	/// Add throws if a touched-listener is already registered, so use the Replace method to switch
	/// listeners.
	/// </summary>
	public void AddChestTouchedListener(IChestListener newListener) {
		var index = GameComponentsLookup.ChestTouchedListener;
		var component = (ChestTouchedListenerComponent)CreateComponent(index, typeof(ChestTouchedListenerComponent));
		component.listener = newListener;
		AddComponent(index, component);
	}

	public void ReplaceChestTouchedListener(IChestListener newListener) {
		var index = GameComponentsLookup.ChestTouchedListener;
		var component = (ChestTouchedListenerComponent)CreateComponent(index, typeof(ChestTouchedListenerComponent));
		component.listener = newListener;
		ReplaceComponent(index, component);
	}

	public void RemoveChestTouchedListener() {
		RemoveComponent(GameComponentsLookup.ChestTouchedListener);
	}

	/// <summary>
	/// Guarded marker toggle. It falls back to the cloudComponent member when the pool is empty.
	/// </summary>
	public bool isCloud {
		get { return HasComponent(GameComponentsLookup.Cloud); }
		set {
			if (value != isCloud) {
				var index = GameComponentsLookup.Cloud;
				if (value) {
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: cloudComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}
	public CoinsComponent coins { get { return (CoinsComponent)GetComponent(GameComponentsLookup.Coins); } }
	public bool hasCoins { get { return HasComponent(GameComponentsLookup.Coins); } }

	/// <summary>
	/// Value is a plain int, and Add performs no sign or overflow check.
	/// </summary>
	public void AddCoins(int newValue) {
		var index = GameComponentsLookup.Coins;
		var component = (CoinsComponent)CreateComponent(index, typeof(CoinsComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	/// <summary>
	/// Sets an absolute total; there is no increment helper. For example, 40 coins plus a 5-coin
	/// pickup is stored with ReplaceCoins(45), and each call raises a replaced event.
	/// </summary>
	public void ReplaceCoins(int newValue) {
		var index = GameComponentsLookup.Coins;
		var component = (CoinsComponent)CreateComponent(index, typeof(CoinsComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveCoins() {
		RemoveComponent(GameComponentsLookup.Coins);
	}

	public CoinsListenerComponent coinsListener { get { return (CoinsListenerComponent)GetComponent(GameComponentsLookup.CoinsListener); } }
	public bool hasCoinsListener { get { return HasComponent(GameComponentsLookup.CoinsListener); } }

	/// <summary>
	/// Holds a single ICoinListener. Registering another listener through Replace drops the
	/// previous one.
	/// </summary>
	public void AddCoinsListener(ICoinListener newListener) {
		var index = GameComponentsLookup.CoinsListener;
		var component = (CoinsListenerComponent)CreateComponent(index, typeof(CoinsListenerComponent));
		component.listener = newListener;
		AddComponent(index, component);
	}

	public void ReplaceCoinsListener(ICoinListener newListener) {
		var index = GameComponentsLookup.CoinsListener;
		var component = (CoinsListenerComponent)CreateComponent(index, typeof(CoinsListenerComponent));
		component.listener = newListener;
		ReplaceComponent(index, component);
	}

	public void RemoveCoinsListener() {
		RemoveComponent(GameComponentsLookup.CoinsListener);
	}

	/// <summary>
	/// Guarded marker toggle. Setting it true on an entity that is already collected does nothing.
	/// </summary>
	public bool isCollected {
		get { return HasComponent(GameComponentsLookup.Collected); }
		set {
			if (value != isCollected) {
				var index = GameComponentsLookup.Collected;
				if (value) {
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: collectedComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}

	/// <summary>
	/// Guarded marker toggle. It is independent of the isCollectible marker, so the two can be set
	/// separately.
	/// </summary>
	public bool isCollectibleAbility {
		get { return HasComponent(GameComponentsLookup.CollectibleAbility); }
		set {
			if (value != isCollectibleAbility) {
				var index = GameComponentsLookup.CollectibleAbility;
				if (value) {
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: collectibleAbilityComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}
	public CollectibleCoinComponent collectibleCoin { get { return (CollectibleCoinComponent)GetComponent(GameComponentsLookup.CollectibleCoin); } }
	public bool hasCollectibleCoin { get { return HasComponent(GameComponentsLookup.CollectibleCoin); } }

	/// <summary>
	/// Value is the coin amount carried by this collectible entity, separate from the Coins
	/// component, which holds a running total.
	/// </summary>
	public void AddCollectibleCoin(int newValue) {
		var index = GameComponentsLookup.CollectibleCoin;
		var component = (CollectibleCoinComponent)CreateComponent(index, typeof(CollectibleCoinComponent));
		component.Value = newValue;
		AddComponent(index, component);
	}

	public void ReplaceCollectibleCoin(int newValue) {
		var index = GameComponentsLookup.CollectibleCoin;
		var component = (CollectibleCoinComponent)CreateComponent(index, typeof(CollectibleCoinComponent));
		component.Value = newValue;
		ReplaceComponent(index, component);
	}

	public void RemoveCollectibleCoin() {
		RemoveComponent(GameComponentsLookup.CollectibleCoin);
	}

	/// <summary>
	/// Guarded marker toggle. It falls back to the collectibleComponent member when the pool is
	/// empty.
	/// </summary>
	public bool isCollectible {
		get { return HasComponent(GameComponentsLookup.Collectible); }
		set {
			if (value != isCollectible) {
				var index = GameComponentsLookup.Collectible;
				if (value) {
					var componentPool = GetComponentPool(index);
					var component = componentPool.Count > 0
							? componentPool.Pop()
							: collectibleComponent;

					AddComponent(index, component);
				} else {
					RemoveComponent(index);
				}
			}
		}
	}
	public CollectibleDataComponent collectibleData { get { return (CollectibleDataComponent)GetComponent(GameComponentsLookup.CollectibleData); } }
	public bool hasCollectibleData { get { return HasComponent(GameComponentsLookup.CollectibleData); } }

	/// <summary>
	/// Type is stored by value. Add throws if the entity already has collectible data, so use
	/// Replace to change its type.
	/// </summary>
	public void AddCollectibleData(CollectibleType newType) {
		var index = GameComponentsLookup.CollectibleData;
		var component = (CollectibleDataComponent)CreateComponent(index, typeof(CollectibleDataComponent));
		component.Type = newType;
		AddComponent(index, component);
	}

	public void ReplaceCollectibleData(CollectibleType newType) {
		var index = GameComponentsLookup.CollectibleData;
		var component = (CollectibleDataComponent)CreateComponent(index, typeof(CollectibleDataComponent));
		component.Type = newType;
		ReplaceComponent(index, component);
	}

	/// <summary>
	/// Throws through Entitas when the entity has no collectible data, so callers should check
	/// hasCollectibleData first when unsure.
	/// </summary>
	public void RemoveCollectibleData() {
		RemoveComponent(GameComponentsLookup.CollectibleData);
	}
}
