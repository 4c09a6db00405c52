public sealed partial class StateEntity {

    /// <summary>
    /// Entitas GetComponent throws when the slot is empty instead of returning null, so check
    /// hasTutorialStepDisableTriggered before reading.
    /// </summary>
    public TutorialStepDisableTriggeredComponent tutorialStepDisableTriggered { get { return (TutorialStepDisableTriggeredComponent)GetComponent(StateComponentsLookup.TutorialStepDisableTriggered); } }
    public bool hasTutorialStepDisableTriggered { get { return HasComponent(StateComponentsLookup.TutorialStepDisableTriggered); } }

    /// <summary>
    /// AddComponent throws if the entity already holds this component; use Replace when a step may
    /// already be set.
    /// </summary>
    public void AddTutorialStepDisableTriggered(Selrolor.MinisRun.TutorialBaseStep newTutorialStep) {
        var index = StateComponentsLookup.TutorialStepDisableTriggered;
        // CreateComponent reuses a pooled instance when one exists, so that instance keeps the
        // step it last held until the next line overwrites it.
        var component = (TutorialStepDisableTriggeredComponent)CreateComponent(index, typeof(TutorialStepDisableTriggeredComponent));
        component.TutorialStep = newTutorialStep;
        AddComponent(index, component);
    }

    public void ReplaceTutorialStepDisableTriggered(Selrolor.MinisRun.TutorialBaseStep newTutorialStep) {
        var index = StateComponentsLookup.TutorialStepDisableTriggered;
        var component = (TutorialStepDisableTriggeredComponent)CreateComponent(index, typeof(TutorialStepDisableTriggeredComponent));
        component.TutorialStep = newTutorialStep;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent throws when the component is absent rather than doing nothing.
    /// </summary>
    public void RemoveTutorialStepDisableTriggered() {
        RemoveComponent(StateComponentsLookup.TutorialStepDisableTriggered);
    }
}
