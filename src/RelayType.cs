/// <summary>
/// Relay payment kinds numbered 0 to 4, with None last at 4.
/// </summary>
public enum RelayType {
    HC = 0,
    SC = 1,
    Video = 2,
    Free = 3,
    None = 4,
}
