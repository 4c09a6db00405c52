public sealed partial class StateEntity {

    static readonly UserStateShowComponent userStateShowComponent = new UserStateShowComponent();

    /// <summary>
    /// The setter is idempotent: assigning the current value changes nothing and raises no add or
    /// remove event.
    /// </summary>
    public bool isUserStateShow {
        get { return HasComponent(StateComponentsLookup.UserStateShow); }
        set {
            if (value != isUserStateShow) {
                var index = StateComponentsLookup.UserStateShow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : userStateShowComponent;

                    // AddComponent raises the entity's component-added event, so groups and
                    // reactive systems matching this flag see the entity during this call.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
