/// <summary>
/// Receives the same tracking flag, but to update a button's state.
/// </summary>
public interface IO7SdkAdTrackingListener {
	void UpdateAdTrackingButton (bool isTrackingEnabled);
}
