/*
 * Loads settings assets by type from Resources under SO/ plus the type name, and caches each one
 * per type, either on first synchronous access or through an asynchronous prefetch. For example,
 * GetSetting<SettingsSO>() loads SO/SettingsSO once and returns the cached object afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public static class SettingsService
{
    private static string settingsPath = "SO/";
    private static Dictionary<Type, ScriptableObject> availableSettings = new Dictionary<Type, ScriptableObject>();

    public static SettingsSO SettingsSO { get { return GetSetting<SettingsSO>(); } }
    public static Selrolor.MinisRun.AssetsSettingsSO AssetsSettingsSO { get { return GetSetting<Selrolor.MinisRun.AssetsSettingsSO>(); } }
    public static Selrolor.MinisRun.OutgameTutorialStepsSO OutgameTutorialStepsSO { get { return GetSetting<Selrolor.MinisRun.OutgameTutorialStepsSO>(); } }

    public static T GetSetting<T>() where T : ScriptableObject
    {
        if (availableSettings.ContainsKey( typeof( T ) ))
        {
            return availableSettings[typeof( T )] as T;
        }

        T setting = Resources.Load(settingsPath + typeof( T ).Name, typeof( T ) ) as T;
        if (setting != null)
        {
            availableSettings.Add( typeof( T ), setting );
            return setting;
        }
        else
        {
            // A failed load is not cached, so each later call tries again.
            return null;
        }
    }

    public static void PrefetchSettingAsync<T>() where T : ScriptableObject
    {
        if (!availableSettings.ContainsKey(typeof( T )))
        {
            var resourceRequest = Resources.LoadAsync<T>(settingsPath + typeof( T ).Name);
            resourceRequest.completed += (operation) =>
            {
                var setting = resourceRequest.asset as T;
                // Checks the key again because a synchronous GetSetting or another prefetch may
                // have cached the type during the load, and Add would throw on a duplicate key.
                if (setting != null && !availableSettings.ContainsKey( typeof( T ) ))
                {
                    availableSettings.Add( typeof( T ), setting );
                }
            };
        }
    }
}
