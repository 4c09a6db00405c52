/// <summary>
/// Parameterless callback through OnLevelFinished, carrying no result data.
/// </summary>
public interface ILevelFinishedListener {
    void OnLevelFinished();
}
