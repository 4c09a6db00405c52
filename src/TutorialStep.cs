/// <summary>
/// The ingame tutorial steps a trigger hands to the player, and the HUD elements they reveal.
/// </summary>
public enum TutorialStep {
    SingleJump = 0,
    DoubleJump = 1,
    Slide = 2,
    SlideEnd = 3,
    HitObstacle = 4,
    ShowCoins = 5,
    ShowScore = 6,
    ShowPauseButton = 7,
    ShowJumpButton = 8,
    ShowSlideButton = 9,
}
