/// <summary>
/// Three difficulty parameters numbered 0 to 2, with NumberOfRunsInRow as default.
/// </summary>
public enum DifficultyLevelsEnum {
    NumberOfRunsInRow = 0,
    LenghtOfRun = 1,
    MaxSkippedStages = 2,
}
