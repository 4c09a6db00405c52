/*
 * Exposes each marker component of the input context as a bool property on the entity. Reading a
 * property asks whether a component is attached at that flag's lookup index. Writing true attaches
 * one, and writing false detaches it. Each setter first compares against the current state, so
 * only real changes reach AddComponent or RemoveComponent. When attaching, a setter reuses an
 * instance from that index's component pool if one is waiting, and otherwise falls back to one
 * static instance shared by the whole class.
 */
using Entitas;
using UnityEngine;

public sealed partial class InputEntity : Entity {

    /// <summary>
    /// Created once for the class; every entity that gains this flag while the pool is empty
    /// receives this same object, so anything stored on it is seen by all of them at once.
    /// </summary>
    static readonly CollisionTriggerComponent collisionTriggerComponent = new CollisionTriggerComponent();

    /// <summary>
    /// True exactly while some component sits at the CollisionTrigger index; the getter allocates
    /// nothing and only tests presence.
    /// </summary>
    public bool isCollisionTrigger {
        get { return HasComponent(InputComponentsLookup.CollisionTrigger); }
        set {
            // Assigning the value the entity already has does nothing: setting true twice adds
            // once, and the second call leaves here without touching the pool.
            if (value != isCollisionTrigger) {
                var index = InputComponentsLookup.CollisionTrigger;
                if (value) {
                    // The pool is keyed by component index, so it only yields instances that were
                    // used at CollisionTrigger before.
                    var componentPool = GetComponentPool(index);
                    // Count is checked before Pop so an empty pool is never popped; on a context
                    // with no removals yet the count is 0 and the shared static instance is
                    // attached instead.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : collisionTriggerComponent;

                    // Goes through the entity's normal add path, so anything watching this index
                    // sees the change just as with any other component.
                    AddComponent(index, component);
                } else {
                    // Only reached when the flag is currently set, so there is always a component
                    // at this index to remove.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Fallback instance for DeadFeedback only; each flag keeps its own so an index is always given
    /// its own component type.
    /// </summary>
    static readonly DeadFeedbackComponent deadFeedbackComponent = new DeadFeedbackComponent();

    /// <summary>
    /// Same add and remove pattern as isCollisionTrigger, keyed by DeadFeedback; the two flags are
    /// independent on one entity.
    /// </summary>
    public bool isDeadFeedback {
        get { return HasComponent(InputComponentsLookup.DeadFeedback); }
        set {
            if (value != isDeadFeedback) {
                var index = InputComponentsLookup.DeadFeedback;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : deadFeedbackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly GoBackComponent goBackComponent = new GoBackComponent();

    /// <summary>
    /// Trace: an entity without GoBack reads false; setting true attaches a pooled or shared
    /// instance and the getter reads true; setting false removes it and the getter reads false
    /// again.
    /// </summary>
    public bool isGoBack {
        get { return HasComponent(InputComponentsLookup.GoBack); }
        set {
            if (value != isGoBack) {
                var index = InputComponentsLookup.GoBack;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The pool is consulted on every add, so after one removal at this index the
                    // next add may take that recycled instance rather than goBackComponent.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : goBackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputComponent inputComponent = new InputComponent();

    /// <summary>
    /// Nothing here links the Input flag to the other flags, so setting it neither marks nor clears
    /// InputJump, InputSlide or any of the rest.
    /// </summary>
    public bool isInput {
        get { return HasComponent(InputComponentsLookup.Input); }
        set {
            if (value != isInput) {
                var index = InputComponentsLookup.Input;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputJumpComponent inputJumpComponent = new InputJumpComponent();

    /// <summary>
    /// InputJump and InputJumpPerformed use separate indexes, so an entity can carry either, both
    /// or neither at the same time.
    /// </summary>
    public bool isInputJump {
        get { return HasComponent(InputComponentsLookup.InputJump); }
        set {
            if (value != isInputJump) {
                var index = InputComponentsLookup.InputJump;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputJumpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputJumpPerformedComponent inputJumpPerformedComponent = new InputJumpPerformedComponent();

    /// <summary>
    /// Setting this flag does not clear isInputJump; any pairing of the two has to be done by
    /// whoever assigns them.
    /// </summary>
    public bool isInputJumpPerformed {
        get { return HasComponent(InputComponentsLookup.InputJumpPerformed); }
        set {
            if (value != isInputJumpPerformed) {
                var index = InputComponentsLookup.InputJumpPerformed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputJumpPerformedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputSlideComponent inputSlideComponent = new InputSlideComponent();

    /// <summary>
    /// InputSlide, InputSlideStart and InputSlideStop are three independent indexes; turning one on
    /// leaves the other two as they were.
    /// </summary>
    public bool isInputSlide {
        get { return HasComponent(InputComponentsLookup.InputSlide); }
        set {
            if (value != isInputSlide) {
                var index = InputComponentsLookup.InputSlide;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputSlideComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputSlideStartComponent inputSlideStartComponent = new InputSlideStartComponent();

    /// <summary>
    /// Because of the guard, repeated assignments of true while the flag is set attach no second
    /// component.
    /// </summary>
    public bool isInputSlideStart {
        get { return HasComponent(InputComponentsLookup.InputSlideStart); }
        set {
            if (value != isInputSlideStart) {
                var index = InputComponentsLookup.InputSlideStart;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputSlideStartComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputSlideStopComponent inputSlideStopComponent = new InputSlideStopComponent();

    /// <summary>
    /// Clearing this flag when it is already false exits at the comparison, so RemoveComponent
    /// never sees an absent component.
    /// </summary>
    public bool isInputSlideStop {
        get { return HasComponent(InputComponentsLookup.InputSlideStop); }
        set {
            if (value != isInputSlideStop) {
                var index = InputComponentsLookup.InputSlideStop;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputSlideStopComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly InputUpComponent inputUpComponent = new InputUpComponent();

    /// <summary>
    /// Reads and writes only the InputUp index; the flag carries no data beyond its presence.
    /// </summary>
    public bool isInputUp {
        get { return HasComponent(InputComponentsLookup.InputUp); }
        set {
            if (value != isInputUp) {
                var index = InputComponentsLookup.InputUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inputUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly LandingComponent landingComponent = new LandingComponent();

    /// <summary>
    /// Landing follows the same rule: the getter result always matches whether a component is
    /// attached, whichever path attached it.
    /// </summary>
    public bool isLanding {
        get { return HasComponent(InputComponentsLookup.Landing); }
        set {
            if (value != isLanding) {
                var index = InputComponentsLookup.Landing;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : landingComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly LevelEndAnimationFinishedComponent levelEndAnimationFinishedComponent = new LevelEndAnimationFinishedComponent();

    /// <summary>
    /// Setting true here can use either a recycled pool instance or
    /// levelEndAnimationFinishedComponent; callers cannot tell the two apart through this property.
    /// </summary>
    public bool isLevelEndAnimationFinished {
        get { return HasComponent(InputComponentsLookup.LevelEndAnimationFinished); }
        set {
            if (value != isLevelEndAnimationFinished) {
                var index = InputComponentsLookup.LevelEndAnimationFinished;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : levelEndAnimationFinishedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly MusicToggledComponent musicToggledComponent = new MusicToggledComponent();

    /// <summary>
    /// Toggling means flipping presence: isMusicToggled = !isMusicToggled adds the component when
    /// absent and removes it when present.
    /// </summary>
    public bool isMusicToggled {
        get { return HasComponent(InputComponentsLookup.MusicToggled); }
        set {
            if (value != isMusicToggled) {
                var index = InputComponentsLookup.MusicToggled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : musicToggledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly PlayerLostComponent playerLostComponent = new PlayerLostComponent();

    /// <summary>
    /// PlayerLost is stored like every other flag here, so marking it does not remove or alter any
    /// other component on the entity.
    /// </summary>
    public bool isPlayerLost {
        get { return HasComponent(InputComponentsLookup.PlayerLost); }
        set {
            if (value != isPlayerLost) {
                var index = InputComponentsLookup.PlayerLost;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerLostComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly PushNotificationToggledComponent pushNotificationToggledComponent = new PushNotificationToggledComponent();

    /// <summary>
    /// PushNotificationToggled uses its own index and shared fallback; its state is separate from
    /// isMusicToggled and isSoundsToggled.
    /// </summary>
    public bool isPushNotificationToggled {
        get { return HasComponent(InputComponentsLookup.PushNotificationToggled); }
        set {
            if (value != isPushNotificationToggled) {
                var index = InputComponentsLookup.PushNotificationToggled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : pushNotificationToggledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly SoundsToggledComponent soundsToggledComponent = new SoundsToggledComponent();

    /// <summary>
    /// Each assignment reads the getter once for the comparison, so the cost of a no-op set is a
    /// single presence test.
    /// </summary>
    public bool isSoundsToggled {
        get { return HasComponent(InputComponentsLookup.SoundsToggled); }
        set {
            if (value != isSoundsToggled) {
                var index = InputComponentsLookup.SoundsToggled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : soundsToggledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly TouchDownComponent touchDownComponent = new TouchDownComponent();

    /// <summary>
    /// TouchDown is the last flag in this entity; like the others, adding it pops from the pool
    /// only when the pool count is above zero.
    /// </summary>
    public bool isTouchDown {
        get { return HasComponent(InputComponentsLookup.TouchDown); }
        set {
            if (value != isTouchDown) {
                var index = InputComponentsLookup.TouchDown;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : touchDownComponent;

                    // When the pool is empty, touchDownComponent is attached, and that same object
                    // may already be attached to other entities.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

}
