/// <summary>
/// Entity contract holding one IChestListener in a ChestCollectedListenerComponent, with a
/// has-check plus add, replace and remove methods.
/// </summary>
public interface IChestCollectedListenerEntity {
    ChestCollectedListenerComponent chestCollectedListener { get; }
    bool hasChestCollectedListener { get; }

    void AddChestCollectedListener(IChestListener newListener);
    void ReplaceChestCollectedListener(IChestListener newListener);
    void RemoveChestCollectedListener();
}
