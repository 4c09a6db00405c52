/// <summary>
/// Three group kinds numbered 0 to 2: Parts, SC and HC.
/// </summary>
public enum GroupType {
    Parts = 0,
    SC = 1,
    HC = 2,
}
