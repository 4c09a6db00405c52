/// <summary>
/// Same SetState(bool) as the music listener; one implicit method would serve both.
/// </summary>
public interface IToggleSoundListener {
    void SetState(bool soundsEnabled);
}
