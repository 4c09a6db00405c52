/// <summary>
/// Receives whether music is enabled through SetState.
/// </summary>
public interface IToggleMusicListener {
    void SetState(bool musicEnabled);
}
