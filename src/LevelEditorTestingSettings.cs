using System;
using System.Collections.Generic;

/// <summary>
/// What the level editor hands to the testing scene, as JSON in PlayerPrefs "TestingSettings".
/// </summary>
public static class LevelEditorTestingSettings
{
    [Serializable]
    public class Settings
    {
        public int worldSpeed;
        public bool godMode;
        public List<bool> endlessParts;
    }
}
