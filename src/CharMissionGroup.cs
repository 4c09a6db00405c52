/// <summary>
/// Three mission groups numbered 0 to 2, named stepOne through stepThree.
/// </summary>
public enum CharMissionGroup {
    stepOne = 0,
    stepTwo = 1,
    stepThree = 2,
}
