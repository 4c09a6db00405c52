/// <summary>
/// Receives the new score as an int through ScoreChanged.
/// </summary>
public interface IScoreListener
{
	void ScoreChanged(int score);
}
