/// <summary>
/// The outgame tutorial stages in the order they are met; each unlocks at the endless run count
/// its balancing row gives.
/// </summary>
public enum TutorialOutgameLevel {
    LevelEntry = 0,
    PlayAgain = 1,
    SelectCharacter = 2,
    AutoSelectCharacter = 3,
    UpgradeCharacter = 4,
    SelectCompanion = 5,
    AutoSelectCompanion = 6,
    DisplayEnergyBar = 7,
    Shop = 8,
    TrophyProgression = 9,
    DailyMissions = 10,
    EndTutorial = 11,
}
