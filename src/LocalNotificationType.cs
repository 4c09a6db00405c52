/// <summary>
/// Three local notification kinds numbered 0 to 2, with FreeChest as default.
/// </summary>
public enum LocalNotificationType {
    FreeChest = 0,
    DailyMissionRefresh = 1,
    BackToGame = 2,
}
