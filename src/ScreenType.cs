/// <summary>
/// Seven screen kinds numbered 0 to 6, with HomeScreen as default.
/// </summary>
public enum ScreenType {
    HomeScreen = 0,
    FailScreen = 1,
    WinScreen = 2,
    PvEScreen = 3,
    ChestReveal = 4,
    CharSelect = 5,
    CompSelect = 6,
}
