/*
 * Receives FreeChestData through FreeChestStateChanged when the free chest state changes.
 */
using Selrolor.MinisRun;

public interface IFreeChestStateListener
{
    void FreeChestStateChanged(FreeChestData chestData);
}
