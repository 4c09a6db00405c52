/// <summary>
/// Six character sound kinds numbered 0 to 5, covering deaths, hits, reactions and level entry.
/// </summary>
public enum CharacterSoundType {
    DieFromObstacle = 0,
    DieFromFall = 1,
    HitObstacle = 2,
    WinReaction = 3,
    EnterLevelVoice = 4,
    EnterLevelRun = 5,
}
