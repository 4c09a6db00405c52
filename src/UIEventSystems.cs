/// <summary>
/// Bundles the UI reactive event systems into one feature, and the Entitas Systems base runs them
/// in the order they are added.
/// </summary>
public sealed class UIEventSystems : Feature {

    public UIEventSystems(Contexts contexts) {
        Add(new DisplayHighScoreEventSystem(contexts));
        Add(new DisplayRelayIconsEventSystem(contexts));
        Add(new FlyingChestResultArrivedEventSystem(contexts));
        Add(new LoadingScreenCharacterEventSystem(contexts));
        Add(new ValvaTorPushNotificationStatusEventSystem(contexts));
    }
}
