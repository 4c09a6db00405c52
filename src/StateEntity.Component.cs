public sealed partial class StateEntity {

    /// <summary>
    /// Works whether or not the entity already holds a skip step, because ReplaceComponent attaches
    /// the component when the slot is empty and swaps it in otherwise.
    /// </summary>
    public void ReplaceTutorialSkipStep(Selrolor.MinisRun.TutorialBaseStep newStep) {
        var index = StateComponentsLookup.TutorialSkipStep;
        var component = (TutorialSkipStepComponent)CreateComponent(index, typeof(TutorialSkipStepComponent));
        component.Step = newStep;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialSkipStep() {
        RemoveComponent(StateComponentsLookup.TutorialSkipStep);
    }
}
