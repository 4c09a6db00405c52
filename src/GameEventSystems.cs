/*
 * Turns event components added to entities into direct calls on listener objects. Each system
 * collects the entities that gained its event component, skips any that lost it before execution,
 * and then notifies the receivers. It walks every entity in its listener group and every receiver
 * in that entity's list, passing the event entity and the component's data, if any. Receivers are
 * global: one attached to any entity hears events from all entities and must use the passed entity
 * to tell them apart. The feature runs the five game-context systems in the order added; the three
 * UI-context systems are not part of it.
 */
using Entitas;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public sealed class GameEventSystems : Feature {

    /// <summary>
    /// Systems in a Feature execute in insertion order, so for the same frame activation receivers
    /// hear first and end-part receivers last.
    /// </summary>
    public GameEventSystems(Contexts contexts) {

        // Event Systems
        Add(new AbilityActivatedEventSystem(contexts));
        Add(new AbilityDeactivatedEventSystem(contexts));
        Add(new AbilityDurationProgressEventSystem(contexts));
        Add(new BigFootStompEventSystem(contexts));
        Add(new EndlessCurrentPartEventSystem(contexts));
    }
}

/// <summary>
/// Uses the game context as its source, so only game entities gaining AbilityActivated trigger it.
/// </summary>
public sealed class AbilityActivatedEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly Entitas.IGroup<GameEntity> _listeners;

    public AbilityActivatedEventSystem(Contexts contexts) : base(contexts.game) {
        // The group stays live, so listener entities added or removed later are seen on the next
        // Execute without rebuilding the system.
        _listeners = contexts.game.GetGroup(GameMatcher.AbilityActivatedListener);
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        // Collects an entity each time AbilityActivated becomes matched on it; the entity stays in
        // the collector until this system executes.
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.AbilityActivated));
    }

    /// <summary>
    /// The component may have been removed between collection and execution; such entities are
    /// dropped here instead of reaching receivers.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasAbilityActivated;
    }

    /// <summary>
    /// Call count is entities × listener entities × receivers per list, for example 2 events, 3
    /// listener entities with 2 receivers each gives 12 calls. The component is read once per event
    /// entity before the loops.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var comp = entity.abilityActivated;
            foreach (var listener in _listeners) {
                foreach (IAbilityActivatedListener receiver in listener.abilityActivatedListener.value) {
                    receiver.OnAbilityActivated(entity, comp.AbilityType);
                }
            }
        }
    }
}

/// <summary>
/// Same pattern as the activation system, reacting to AbilityDeactivated.
/// </summary>
public sealed class AbilityDeactivatedEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly Entitas.IGroup<GameEntity> _listeners;

    public AbilityDeactivatedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AbilityDeactivatedListener);
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.AbilityDeactivated));
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasAbilityDeactivated;
    }

    /// <summary>
    /// Each receiver gets the AbilityType read from the component at execution time, not at the
    /// moment it was added.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var comp = entity.abilityDeactivated;
            foreach (var listener in _listeners) {
                foreach (IAbilityDeactivatedListener receiver in listener.abilityDeactivatedListener.value) {
                    receiver.OnAbilityDeactivated(entity, comp.AbilityType);
                }
            }
        }
    }
}

/// <summary>
/// Reacts to AbilityDurationProgress on game entities and forwards its CurrentDuration value.
/// </summary>
public sealed class AbilityDurationProgressEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly Entitas.IGroup<GameEntity> _listeners;

    public AbilityDurationProgressEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AbilityDurationProgressListener);
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.AbilityDurationProgress));
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasAbilityDurationProgress;
    }

    /// <summary>
    /// If the value changes several times before this runs, the entity is collected once, so
    /// receivers see only the latest CurrentDuration.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var comp = entity.abilityDurationProgress;
            foreach (var listener in _listeners) {
                foreach (IAbilityDurationProgressListener receiver in listener.abilityDurationProgressListener.value) {
                    receiver.OnAbilityDurationProgress(entity, comp.CurrentDuration);
                }
            }
        }
    }
}

/// <summary>
/// BigFootStomp is a flag component with no data, so receivers get only the entity.
/// </summary>
public sealed class BigFootStompEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly Entitas.IGroup<GameEntity> _listeners;

    public BigFootStompEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.BigFootStompListener);
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.BigFootStomp));
    }

    /// <summary>
    /// A flag is checked with the is-property rather than a has-property; an entity whose flag was
    /// cleared before execution is skipped.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.isBigFootStomp;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in _listeners) {
                foreach (IBigFootStompListener receiver in listener.bigFootStompListener.value) {
                    receiver.OnBigFootStomp(entity);
                }
            }
        }
    }
}

/// <summary>
/// Works on the UI context; its source and listener group both come from contexts.uI, unlike the
/// game-context systems above.
/// </summary>
public sealed class DisplayHighScoreEventSystem : Entitas.ReactiveSystem<UIEntity> {
    private readonly Entitas.IGroup<UIEntity> _listeners;

    public DisplayHighScoreEventSystem(Contexts contexts) : base(contexts.uI) {
        _listeners = contexts.uI.GetGroup(UIMatcher.DisplayHighScoreListener);
    }

    protected override Entitas.ICollector<UIEntity> GetTrigger(Entitas.IContext<UIEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(UIMatcher.DisplayHighScore));
    }

    protected override bool Filter(UIEntity entity) {
        return entity.isDisplayHighScore;
    }

    /// <summary>
    /// DisplayHighScore is a flag, so only the UI entity is passed to each receiver.
    /// </summary>
    protected override void Execute(List<UIEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in _listeners) {
                foreach (IDisplayHighScoreListener receiver in listener.displayHighScoreListener.value) {
                    receiver.OnDisplayHighScore(entity);
                }
            }
        }
    }
}

/// <summary>
/// Reacts on the UI context when DisplayRelayIcons is added and forwards its CharIds.
/// </summary>
public sealed class DisplayRelayIconsEventSystem : Entitas.ReactiveSystem<UIEntity> {
    private readonly Entitas.IGroup<UIEntity> _listeners;

    public DisplayRelayIconsEventSystem(Contexts contexts) : base(contexts.uI) {
        _listeners = contexts.uI.GetGroup(UIMatcher.DisplayRelayIconsListener);
    }

    protected override Entitas.ICollector<UIEntity> GetTrigger(Entitas.IContext<UIEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(UIMatcher.DisplayRelayIcons));
    }

    protected override bool Filter(UIEntity entity) {
        return entity.hasDisplayRelayIcons;
    }

    /// <summary>
    /// CharIds is handed to receivers as stored on the component, so every receiver sees the same
    /// value.
    /// </summary>
    protected override void Execute(List<UIEntity> entities) {
        foreach (var entity in entities) {
            var comp = entity.displayRelayIcons;
            foreach (var listener in _listeners) {
                foreach (IDisplayRelayIconsListener receiver in listener.displayRelayIconsListener.value) {
                    receiver.OnDisplayRelayIcons(entity, comp.CharIds);
                }
            }
        }
    }
}

/// <summary>
/// Reacts to EndlessCurrentPart on game entities and forwards its PartIndex.
/// </summary>
public sealed class EndlessCurrentPartEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly Entitas.IGroup<GameEntity> _listeners;

    public EndlessCurrentPartEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.EndlessCurrentPartListener);
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.EndlessCurrentPart));
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasEndlessCurrentPart;
    }

    /// <summary>
    /// With no listener entities in the group, the collected events are consumed and no receiver is
    /// called.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
        foreach (var entity in entities) {
            var comp = entity.endlessCurrentPart;
            foreach (var listener in _listeners) {
                foreach (IEndlessCurrentPartListener receiver in listener.endlessCurrentPartListener.value) {
                    receiver.OnEndlessCurrentPart(entity, comp.PartIndex);
                }
            }
        }
    }
}

/// <summary>
/// Reacts on the UI context to the FlyingChestResultArrived flag.
/// </summary>
public sealed class FlyingChestResultArrivedEventSystem : Entitas.ReactiveSystem<UIEntity> {
    private readonly Entitas.IGroup<UIEntity> _listeners;

    public FlyingChestResultArrivedEventSystem(Contexts contexts) : base(contexts.uI) {
        _listeners = contexts.uI.GetGroup(UIMatcher.FlyingChestResultArrivedListener);
    }

    protected override Entitas.ICollector<UIEntity> GetTrigger(Entitas.IContext<UIEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(UIMatcher.FlyingChestResultArrived));
    }

    protected override bool Filter(UIEntity entity) {
        return entity.isFlyingChestResultArrived;
    }

    /// <summary>
    /// Receivers must not add to or remove from the list they are in during this call, because the
    /// foreach over that list would then throw.
    /// </summary>
    protected override void Execute(List<UIEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listener in _listeners) {
                foreach (IFlyingChestResultArrivedListener receiver in listener.flyingChestResultArrivedListener.value) {
                    receiver.OnFlyingChestResultArrived(entity);
                }
            }
        }
    }
}
