/// <summary>
/// Mirrors the collected-listener entity contract, but stores its IChestListener in a
/// ChestTouchedListenerComponent instead.
/// </summary>
public interface IChestTouchedListenerEntity {
    ChestTouchedListenerComponent chestTouchedListener { get; }
    bool hasChestTouchedListener { get; }

    void AddChestTouchedListener(IChestListener newListener);
    void ReplaceChestTouchedListener(IChestListener newListener);
    void RemoveChestTouchedListener();
}
