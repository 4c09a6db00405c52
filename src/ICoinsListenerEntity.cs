/// <summary>
/// Entity contract storing one ICoinListener in a CoinsListenerComponent, with add, replace and
/// remove.
/// </summary>
public interface ICoinsListenerEntity {
    CoinsListenerComponent coinsListener { get; }
    bool hasCoinsListener { get; }

    void AddCoinsListener(ICoinListener newListener);
    void ReplaceCoinsListener(ICoinListener newListener);
    void RemoveCoinsListener();
}
