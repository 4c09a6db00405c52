/// <summary>
/// Receives a flag stating whether the opt-out option can be shown.
/// </summary>
public interface IO7SdkGdprOptOutListener {
    void ShowOptOut(bool canShow);
}
