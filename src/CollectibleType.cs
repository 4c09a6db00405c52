/// <summary>
/// Collectible kinds with explicit values where 0, 2, 5, 6, 14 and 15 are unused, so
/// default(CollectibleType) names no member. Score items form plain, Medium and Big tiers at 16–21,
/// 22–27 and 28–33, each tier listing the same six flavors in the same order.
/// </summary>
public enum CollectibleType {
    GoldCoin = 1,
    StaminaPotion = 3,
    BigGoldCoin = 4,
    BigStaminaPotion = 7,
    Magnet = 8,
    GiantToken = 9,
    SpeedUpToken = 10,
    FloatingStamina = 11,
    ScoreMultiplierToken = 12,
    UpgradeScoreToken = 13,
    ScoreJelly = 16,
    ScoreIceCream = 17,
    ScoreCake = 18,
    ScoreFruit = 19,
    ScoreCandy = 20,
    ScoreTasty = 21,
    MediumScoreJelly = 22,
    MediumScoreIceCream = 23,
    MediumScoreCake = 24,
    MediumScoreFruit = 25,
    MediumScoreCandy = 26,
    MediumScoreTasty = 27,
    BigScoreJelly = 28,
    BigScoreIceCream = 29,
    BigScoreCake = 30,
    BigScoreFruit = 31,
    BigScoreCandy = 32,
    BigScoreTasty = 33,
    Score = 34,
    Chest = 35,
    AbilityToken = 36,
    RewardSpot = 37,
    DonutTokenNormal = 38,
    DonutTokenTasty = 39,
    RubyToken = 40,
    WaterToken = 41,
    Christmas_part1 = 42,
    Christmas_part2 = 43,
    Christmas_part3 = 44,
    Christmas_part4 = 45,
}
