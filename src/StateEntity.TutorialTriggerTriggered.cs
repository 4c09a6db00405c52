public sealed partial class StateEntity {

    static readonly TutorialTriggerTriggeredComponent tutorialTriggerTriggeredComponent = new TutorialTriggerTriggeredComponent();

    public bool isTutorialTriggerTriggered {
        get { return HasComponent(StateComponentsLookup.TutorialTriggerTriggered); }
        set {
            // Skipping when the value already matches keeps a second true from reaching
            // AddComponent, which throws on an occupied slot, and a second false from reaching
            // RemoveComponent, which throws on an empty one.
            if (value != isTutorialTriggerTriggered) {
                var index = StateComponentsLookup.TutorialTriggerTriggered;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Takes from the pool first and falls back to the shared static instance only
                    // when the pool is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : tutorialTriggerTriggeredComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
