/// <summary>
/// Four display states numbered 0 to 3, with DontShow as the default value.
/// </summary>
public enum GDPRShowState {
    DontShow = 0,
    FirstShow = 1,
    NotFirstShow = 2,
    FromSettings = 3,
}
