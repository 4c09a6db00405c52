/// <summary>
/// Ability kinds numbered 0 to 19 in sequence, with None set apart at 99 instead of following at
/// 20.
/// </summary>
public enum AbilityType {
    ScoreBonus = 0,
    UpgradeScore = 1,
    FasterMovement = 2,
    MagnetoBen = 3,
    Revive = 4,
    Speedup = 5,
    CreateStamina = 6,
    CreatePowerup = 7,
    DragonBlast = 8,
    CreateSpeedup = 9,
    PoliceCarTom = 10,
    GiantSpeedup = 11,
    Shield = 12,
    Skate = 13,
    Superman = 14,
    Fairy = 15,
    Hamsterball = 16,
    Surfer = 17,
    Agent = 18,
    Firefighter = 19,
    None = 99,
}
