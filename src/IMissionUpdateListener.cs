/// <summary>
/// Receives a mission's current value and its three threshold values, all ints.
/// </summary>
public interface IMissionUpdateListener {
    void OnMissionUpdate(int value, int firstThreshold, int secondThreshold, int thirdThreshold);
}
