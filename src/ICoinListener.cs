/// <summary>
/// Receives the new coin count as an int through CoinsChanged.
/// </summary>
public interface ICoinListener {
    void CoinsChanged(int coins);
}
