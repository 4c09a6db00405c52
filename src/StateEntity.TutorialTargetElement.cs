public sealed partial class StateEntity {

    /// <summary>
    /// Unity may destroy the RectTransform while this component still holds it. Unity's overloaded
    /// == then reports the target as null, so test it before use.
    /// </summary>
    public TutorialTargetElement tutorialTargetElement { get { return (TutorialTargetElement)GetComponent(StateComponentsLookup.TutorialTargetElement); } }
    public bool hasTutorialTargetElement { get { return HasComponent(StateComponentsLookup.TutorialTargetElement); } }

    /// <summary>
    /// Add throws if a target is already attached; moving to another RectTransform needs Replace.
    /// </summary>
    public void AddTutorialTargetElement(UnityEngine.RectTransform newTarget) {
        var index = StateComponentsLookup.TutorialTargetElement;
        var component = (TutorialTargetElement)CreateComponent(index, typeof(TutorialTargetElement));
        component.Target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceTutorialTargetElement(UnityEngine.RectTransform newTarget) {
        var index = StateComponentsLookup.TutorialTargetElement;
        var component = (TutorialTargetElement)CreateComponent(index, typeof(TutorialTargetElement));
        component.Target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialTargetElement() {
        RemoveComponent(StateComponentsLookup.TutorialTargetElement);
    }
}
