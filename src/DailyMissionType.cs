/// <summary>
/// Daily mission kinds numbered 0 to 33 without gaps, with score collections in plain, Medium and
/// Big tiers at 3–8, 9–14 and 15–20. Numbers differ from MissionType for the same names, so casting
/// between them by value mismatches them: Collect_Coins is 1 here but 0 there.
/// </summary>
public enum DailyMissionType {
    Destroy_Obstacles = 0,
    Collect_Coins = 1,
    Collect_CoinsBig = 2,
    Collect_ScoreJelly = 3,
    Collect_ScoreIceCream = 4,
    Collect_ScoreCake = 5,
    Collect_ScoreFruit = 6,
    Collect_ScoreCandy = 7,
    Collect_ScoreTasty = 8,
    Collect_ScoreJellyMedium = 9,
    Collect_ScoreIceCreamMedium = 10,
    Collect_ScoreCakeMedium = 11,
    Collect_ScoreFruitMedium = 12,
    Collect_ScoreCandyMedium = 13,
    Collect_ScoreTastyMedium = 14,
    Collect_ScoreJellyBig = 15,
    Collect_ScoreIceCreamBig = 16,
    Collect_ScoreCakeBig = 17,
    Collect_ScoreFruitBig = 18,
    Collect_ScoreCandyBig = 19,
    Collect_ScoreTastyBig = 20,
    Collect_BoosterStamina = 21,
    Collect_BossterBigStamina = 22,
    Collect_BoosterGiant = 23,
    Collect_BoosterMagnet = 24,
    Collect_BoosterSpeedup = 25,
    Collect_BoosterScoreMultipier = 26,
    Collect_BoosterUpgradeScore = 27,
    Upgrade_Character = 28,
    Upgrade_Companion = 29,
    Open_Chests = 30,
    Play_Missions = 31,
    Collect_Score = 32,
    Play_Run = 33,
}
