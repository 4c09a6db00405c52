public sealed partial class StateEntity {

    /// <summary>
    /// Changes made inside the held queue raise no component event; only Add, Replace and Remove
    /// notify groups and reactive systems.
    /// </summary>
    public TutorialStepsQueueComponent tutorialStepsQueue { get { return (TutorialStepsQueueComponent)GetComponent(StateComponentsLookup.TutorialStepsQueue); } }
    public bool hasTutorialStepsQueue { get { return HasComponent(StateComponentsLookup.TutorialStepsQueue); } }

    public void AddTutorialStepsQueue(System.Collections.Generic.Queue<Selrolor.MinisRun.TutorialBaseStep> newStepsQueue) {
        var index = StateComponentsLookup.TutorialStepsQueue;
        var component = (TutorialStepsQueueComponent)CreateComponent(index, typeof(TutorialStepsQueueComponent));
        component.stepsQueue = newStepsQueue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: replacing with a queue of three steps swaps the component, fires the replaced event
    /// once and sends the previous component back to the pool.
    /// </summary>
    public void ReplaceTutorialStepsQueue(System.Collections.Generic.Queue<Selrolor.MinisRun.TutorialBaseStep> newStepsQueue) {
        var index = StateComponentsLookup.TutorialStepsQueue;
        var component = (TutorialStepsQueueComponent)CreateComponent(index, typeof(TutorialStepsQueueComponent));
        component.stepsQueue = newStepsQueue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when no queue is attached; test hasTutorialStepsQueue first if unsure.
    /// </summary>
    public void RemoveTutorialStepsQueue() {
        RemoveComponent(StateComponentsLookup.TutorialStepsQueue);
    }
}
