/// <summary>
/// Receives the UI entity and the push notification status as a bool.
/// </summary>
public interface IO7SdkPushNotificationStatusListener {
    void OnValvaTorPushNotificationStatus(UIEntity entity, bool status);
}
