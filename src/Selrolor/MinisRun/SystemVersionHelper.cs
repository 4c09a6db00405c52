using UnityEngine;

// Use following plugin to get proper system version for ios devices: https://assetstore.unity.com/packages/coding/systems/ios-device-trinity-49595#changelog
namespace Selrolor.MinisRun
{
    public static class SystemVersionHelper
    {
        /// <summary>
        /// Always logs an error and returns 0 on this platform, so callers get no version.
        /// </summary>
        public static double GetSystemVersion()
        {
            Debug.LogError("System version is not possible to get for android devices");
            return 0;
        }
    }
}
