/// <summary>
/// Receives whether ad tracking is enabled, through EnableAdTracking.
/// </summary>
public interface IO7SdkAdTrackingActiveListener {
    void EnableAdTracking(bool isTrackingEnabled);
}
