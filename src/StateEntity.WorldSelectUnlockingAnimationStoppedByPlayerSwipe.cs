public sealed partial class StateEntity {

    /// <summary>
    /// One instance per program, shared by every StateEntity that sets this flag while the pool is
    /// empty.
    /// </summary>
    static readonly WorldSelectUnlockingAnimationStopedComponent worldSelectUnlockingAnimationStopedComponent = new WorldSelectUnlockingAnimationStopedComponent();

    /// <summary>
    /// The getter reads only whether the slot is filled; the flag holds no value beyond being
    /// attached or not.
    /// </summary>
    public bool isWorldSelectUnlockingAnimationStoped {
        get { return HasComponent(StateComponentsLookup.WorldSelectUnlockingAnimationStoped); }
        set {
            if (value != isWorldSelectUnlockingAnimationStoped) {
                var index = StateComponentsLookup.WorldSelectUnlockingAnimationStoped;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldSelectUnlockingAnimationStopedComponent;

                    // Example: if the pool holds one instance from an earlier removal, Pop returns
                    // it and the static fallback is left untouched; with an empty pool the static
                    // instance is attached.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
