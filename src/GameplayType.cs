/// <summary>
/// Two gameplay modes: PVE at 0, the default, and EndlessRun at 1.
/// </summary>
public enum GameplayType {
    PVE = 0,
    EndlessRun = 1,
}
