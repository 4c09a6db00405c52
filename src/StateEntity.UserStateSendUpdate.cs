public sealed partial class StateEntity {

    static readonly UserStateSendUpdateComponent userStateSendUpdateComponent = new UserStateSendUpdateComponent();

    public bool isUserStateSendUpdate {
        get { return HasComponent(StateComponentsLookup.UserStateSendUpdate); }
        set {
            if (value != isUserStateSendUpdate) {
                var index = StateComponentsLookup.UserStateSendUpdate;
                if (value) {
                    // Component pools are shared by every entity created with the same pools, so
                    // this pool is not private to this entity.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : userStateSendUpdateComponent;

                    AddComponent(index, component);
                } else {
                    // Removal returns the instance to this index's pool, where the next true on
                    // any entity sharing that pool may pop it again.
                    RemoveComponent(index);
                }
            }
        }
    }
}
