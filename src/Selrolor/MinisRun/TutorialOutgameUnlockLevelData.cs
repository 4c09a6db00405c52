namespace Selrolor.MinisRun
{
    /// <summary>
    /// When an outgame tutorial stage unlocks: the number of endless runs done.
    /// </summary>
    public class TutorialOutgameUnlockLevelData
    {
        public int EndlessDone;
    }
}
