/// <summary>
/// Receives the UI entity when the high score is to be displayed.
/// </summary>
public interface IDisplayHighScoreListener {
    void OnDisplayHighScore(UIEntity entity);
}
