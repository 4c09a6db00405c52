public sealed partial class StateEntity {

    static readonly UserStateTryStartNewGame userStateTryStartNewGameComponent = new UserStateTryStartNewGame();

    public bool isUserStateTryStartNewGame {
        get { return HasComponent(StateComponentsLookup.UserStateTryStartNewGame); }
        set {
            if (value != isUserStateTryStartNewGame) {
                var index = StateComponentsLookup.UserStateTryStartNewGame;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Either branch yields an instance with no data to fill, so it goes straight
                    // to AddComponent without the field assignments the data components need.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : userStateTryStartNewGameComponent;

                    AddComponent(index, component);
                } else {
                    // Removing raises the entity's component-removed event, so groups that hold
                    // entities with this flag drop this entity during this call.
                    RemoveComponent(index);
                }
            }
        }
    }
}
