/// <summary>
/// Two modes starting at 1, so the default value 0 names no member.
/// </summary>
public enum GdprAdProviderMode {
    Init = 1,
    Settings = 2,
}
