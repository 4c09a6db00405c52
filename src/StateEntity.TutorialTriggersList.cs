public sealed partial class StateEntity {

    /// <summary>
    /// Edits made directly to the list on the returned component raise no entity event; call
    /// Replace when listeners must see the change.
    /// </summary>
    public TutorialTriggersListComponent tutorialTriggersList { get { return (TutorialTriggersListComponent)GetComponent(StateComponentsLookup.TutorialTriggersList); } }
    public bool hasTutorialTriggersList { get { return HasComponent(StateComponentsLookup.TutorialTriggersList); } }

    /// <summary>
    /// An empty list is accepted, and nothing here checks it for count or null.
    /// </summary>
    public void AddTutorialTriggersList(System.Collections.Generic.List<Selrolor.MinisRun.TutorialTrigger> newTriggers) {
        var index = StateComponentsLookup.TutorialTriggersList;
        var component = (TutorialTriggersListComponent)CreateComponent(index, typeof(TutorialTriggersListComponent));
        component.Triggers = newTriggers;
        AddComponent(index, component);
    }

    /// <summary>
    /// On an entity with no list, Replace behaves like Add, so it is the usable call when the
    /// caller does not know whether a list exists.
    /// </summary>
    public void ReplaceTutorialTriggersList(System.Collections.Generic.List<Selrolor.MinisRun.TutorialTrigger> newTriggers) {
        var index = StateComponentsLookup.TutorialTriggersList;
        var component = (TutorialTriggersListComponent)CreateComponent(index, typeof(TutorialTriggersListComponent));
        component.Triggers = newTriggers;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialTriggersList() {
        RemoveComponent(StateComponentsLookup.TutorialTriggersList);
    }
}
