/// <summary>
/// Three daily mission groups numbered 0 to 2: two basic and one premium.
/// </summary>
public enum DailyMissionGroup {
    BasicOne = 0,
    BasicTwo = 1,
    Premium = 2,
}
