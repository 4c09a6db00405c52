/// <summary>
/// Receives a character id as an int through OnCharRelay.
/// </summary>
public interface IRelayListener {
    void OnCharRelay(int charId);
}
