/// <summary>
/// Receives the TutorialStep to act on through OnTutorialAction.
/// </summary>
public interface ITutorialListener {
    void OnTutorialAction(TutorialStep tutorialStepAction);
}
