public sealed partial class StateEntity {

    public TutorialStepEnableTriggeredComponent tutorialStepEnableTriggered { get { return (TutorialStepEnableTriggeredComponent)GetComponent(StateComponentsLookup.TutorialStepEnableTriggered); } }
    public bool hasTutorialStepEnableTriggered { get { return HasComponent(StateComponentsLookup.TutorialStepEnableTriggered); } }

    /// <summary>
    /// The Enable and Disable triggered components can both sit on the same entity at once; nothing
    /// here makes them exclusive.
    /// </summary>
    public void AddTutorialStepEnableTriggered(Selrolor.MinisRun.TutorialBaseStep newTutorialStep) {
        var index = StateComponentsLookup.TutorialStepEnableTriggered;
        // A pooled instance still carries its previous TutorialStep until the assignment below
        // replaces it.
        var component = (TutorialStepEnableTriggeredComponent)CreateComponent(index, typeof(TutorialStepEnableTriggeredComponent));
        component.TutorialStep = newTutorialStep;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceComponent attaches the component when the slot is empty. Otherwise it swaps the old
    /// instance out and returns it to the pool, so keep no reference to the previous component
    /// after this call.
    /// </summary>
    public void ReplaceTutorialStepEnableTriggered(Selrolor.MinisRun.TutorialBaseStep newTutorialStep) {
        var index = StateComponentsLookup.TutorialStepEnableTriggered;
        var component = (TutorialStepEnableTriggeredComponent)CreateComponent(index, typeof(TutorialStepEnableTriggeredComponent));
        component.TutorialStep = newTutorialStep;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialStepEnableTriggered() {
        RemoveComponent(StateComponentsLookup.TutorialStepEnableTriggered);
    }
}
