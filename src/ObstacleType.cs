/// <summary>
/// Four obstacle kinds numbered 0 to 3, with Low as default.
/// </summary>
public enum ObstacleType {
    Low = 0,
    High = 1,
    Ceiling = 2,
    Swinging = 3,
}
