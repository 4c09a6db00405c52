public sealed partial class StateEntity {

    /// <summary>
    /// Fallback instance for the setter below; it is shared by every StateEntity, so it must stay
    /// without per-entity state.
    /// </summary>
    static readonly UserStateDataComponent userStateDataComponent = new UserStateDataComponent();

    public bool isUserStateData {
        get { return HasComponent(StateComponentsLookup.UserStateData); }
        set {
            if (value != isUserStateData) {
                var index = StateComponentsLookup.UserStateData;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : userStateDataComponent;

                    // Example: setting true on an entity without the flag adds it, and setting
                    // true again does nothing, because the guard above sees the flag already
                    // present.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
