/// <summary>
/// Receives the paused flag together with a float timescale value.
/// </summary>
public interface IPauseListener {
    void OnPause(bool paused, float timescale);
}
