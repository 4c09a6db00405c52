// Plain stand-in of SRDebugger (written from the callers in src/): the debug panel is the player's "tap SROptions.<Method>" command, so Init only notes that it was asked for.
using UnityEngine;

public static class SRDebug
{
    static bool s_Initialized;

    public static void Init()
    {
        if (s_Initialized)
            return;
        s_Initialized = true;
        Debug.Log("SRDebug: debug panel ready (SROptions.Current)");
    }
}
