using UnityEngine;

namespace Mideno.Common.UI
{
    public static class JKDebug
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Outside a debug build only errors passed with force are printed.
        /// </summary>
        public static void LogError(string message, bool force)
        {
            if (force || Debug.isDebugBuild)
            {
                Debug.LogError(message);
            }
        }
    }
}
