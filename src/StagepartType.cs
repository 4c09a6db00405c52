/// <summary>
/// Three stage part kinds numbered 0 to 2, with Normal as default.
/// </summary>
public enum StagePartType {
    Normal = 0,
    Start = 1,
    End = 2,
}
