/// <summary>
/// Entity contract storing one ITutorialListener in a TutorialsListenerComponent, with add, replace
/// and remove methods.
/// </summary>
public interface ITutorialsListenerEntity {
    TutorialsListenerComponent tutorialsListener { get; }
    bool hasTutorialsListener { get; }

    void AddTutorialsListener(ITutorialListener newListener);
    void ReplaceTutorialsListener(ITutorialListener newListener);
    void RemoveTutorialsListener();
}
